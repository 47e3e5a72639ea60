// Stands in for DirectShowLib's DsDevice and FilterCategory (the DirectShow .NET wrapper): device
// enumeration by filter category. DirectShow is not on this machine, so every category lists no
// devices.
using System;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid AudioInputDevice = new Guid("33D9A762-90C8-11D0-BD43-00A0C911CE86");
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class DsDevice
    {
        /// <summary>The devices of the category: none here.</summary>
        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            return new DsDevice[0];
        }
    }
}
