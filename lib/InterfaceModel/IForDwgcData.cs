// Own code written for the build: InterfaceModel.dll is in no part. Written from its one implementer,
// 105's Read.GetData, which a host calls across an AppDomain (GetData is a MarshalByRefObject).
namespace InterfaceModel
{
    /// <summary>
    /// Turns a unit project's packed data (the blob of up to three Dwgc_Data parts) into its current form;
    /// dertype receives the serialization type read from it.
    /// </summary>
    public interface IForDwgcData
    {
        byte[] GetNewData(byte[] bt, ref int dertype);
    }
}
