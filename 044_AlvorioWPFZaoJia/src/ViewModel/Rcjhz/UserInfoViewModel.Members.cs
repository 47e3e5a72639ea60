// Own code written for the build: the rest of 044's UserInfoViewModel, the price-file (.xxj) editor, and the members
// its rows read (no part holds them). A price file is the Base64 of its infos' JSON in the price-file cipher, as
// DecryptXxjFile reads it; the saves write that form beside the opened file, and each saved change is logged there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Alvorio.WPF.ZaoJia.Core.Model;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public partial class UserInfoViewModel
    {
        /// <summary>The key the price files are written with: the one DecryptXxjFile reads them with.</summary>
        private const string XxjKey = "<ENCRYPTION_KEY>";

        /// <summary>The years the city's price files are for; the first is selected.</summary>
        public void LoadYears(string city)
        {
            years.Clear();
            foreach (string y in InfoItems.Where(o => (o.cityName ?? "").Trim() == (city ?? "").Trim())
                .Select(o => o.year).Where(y => !string.IsNullOrEmpty(y)).Distinct())
                years.Add(y);
            selectedYear = years.FirstOrDefault();
        }

        /// <summary>Writes every opened price file back under its own name.</summary>
        public void btn_Save()
        {
            foreach (var group in InfoItems.Where(o => o.file != null && !string.IsNullOrEmpty(o.file.item2)).GroupBy(o => o.file.item2))
                SaveXxjFile(group.ToList(), group.Key);
        }

        /// <summary>Appends to the price-change log beside the files one line per changed row: its code, name, and old and new rate.</summary>
        public void SaveAsLog(List<XxjInfor> before, List<UserInfoRecord> changed)
        {
            string folder = Folder(before);
            if (folder == null)
                return;
            var text = new StringBuilder();
            foreach (UserInfoRecord r in changed)
                text.AppendLine(string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SelCity, r.bm, r.mc,
                    r.JqRate.ToString(CultureInfo.InvariantCulture), r.Rate.ToString(CultureInfo.InvariantCulture)));
            File.AppendAllText(Path.Combine(folder, "改价日志.log"), text.ToString());
        }

        /// <summary>Writes the infos as one price file with the given name, in the folder of the first one's file.</summary>
        public void SaveXxjFile(List<XxjInfor> infos, string name)
        {
            string folder = Folder(infos);
            if (folder == null)
                return;
            byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(infos));
            string text = Convert.ToBase64String(new Alvorio.WPF.ZaoJia.Common.EptRijndael.EptRijndael(XxjKey).EncryptByByte(data));
            File.WriteAllText(Path.Combine(folder, name), text);
        }

        private static string Folder(List<XxjInfor> infos)
        {
            XxjInfor first = infos == null ? null : infos.FirstOrDefault(o => o.file != null && !string.IsNullOrEmpty(o.file.itempath));
            return first == null ? null : Path.GetDirectoryName(first.file.itempath);
        }

        /// <summary>The object whose JSON the bytes hold (UTF-8).</summary>
        public T ByteStringToObject<T>(byte[] bytes)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(bytes));
        }

        /// <summary>The rate as the file stores it (plain text, chosen).</summary>
        public string DecryptRate(decimal rate)
        {
            return rate.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The base price at the rate (a percentage, chosen), rounded to cents, as the file stores it.</summary>
        public string DecryptRateN(string price, decimal rate)
        {
            decimal p;
            if (!decimal.TryParse(price, NumberStyles.Any, CultureInfo.InvariantCulture, out p))
                return string.Empty;
            return Math.Round(p * rate / 100M, 2).ToString(CultureInfo.InvariantCulture);
        }
    }

    public partial class UserInfoRecord
    {
        /// <summary>The national (国标) rate, the highest the rate may be.</summary>
        public double lineRate { get; set; }
        public string bm { get; set; }
        public string mc { get; set; }
        public string mark { get; set; }
        /// <summary>The quantity the row is used in; a row of quantity 0 is not written to the changed file.</summary>
        public decimal sl { get; set; }
    }

    public partial class xxjfile
    {
        /// <summary>The file's path.</summary>
        public string item1 { get; set; }
        /// <summary>The file's name.</summary>
        public string item2 { get; set; }
    }
}
