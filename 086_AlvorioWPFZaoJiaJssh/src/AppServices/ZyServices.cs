// Own code written for the build: the client side of the bill guidance service (清单指引): the guidance of a bill is
// fetched from the maker's server through its port client, and the adapter turns the answer into the pane's tree
// (065 QdzyZdyViewModel_Hun). ZyServicePortClient is a plain stand-in for that server, which can't be had here: it
// holds no guidance, so every request answers "not found" (Success false) and the pane's own path for that runs.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.Jssh.AppServices
{
    /// <summary>The guidance of one bill: whether it was found, the bill code, and its tree.</summary>
    public class JsonQdDto
    {
        public bool? Success { get; set; }
        public string Qddm { get; set; }
        public List<ZyServicesTree> Nodes { get; } = new List<ZyServicesTree>();
    }

    /// <summary>Stand-in for the guidance server's port: it holds no guidance.</summary>
    public class ZyServicePortClient
    {
        public JsonQdDto GetZyQd(int nQdID)
        {
            return new JsonQdDto { Success = false, Qddm = string.Empty };
        }
    }

    public static class JsApiZyServices
    {
        /// <summary>The guidance of bill nQdID, as the service answers it.</summary>
        public static JsonQdDto GetZyQd(int nQdID)
        {
            return new ZyServicePortClient().GetZyQd(nQdID);
        }
    }

    /// <summary>Turns a bill's guidance into the tree the pane shows.</summary>
    public class ZyServicesTreeViewAdapter
    {
        private readonly ZyServicePortClient _client;

        public ZyServicesTreeViewAdapter(ZyServicePortClient client)
        {
            _client = client;
        }

        public ObservableCollection<ZyServicesTree> ZyServicesTrees { get; } = new ObservableCollection<ZyServicesTree>();

        public void ReInitializeLoad(JsonQdDto dto)
        {
            ZyServicesTrees.Clear();
            foreach (ZyServicesTree node in dto.Nodes)
                ZyServicesTrees.Add(node);
        }
    }
}
