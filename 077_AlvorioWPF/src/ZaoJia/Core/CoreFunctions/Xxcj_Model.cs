/*
 * Stores fifteen string values, each as a plain get/set over its own private field. There is no
 * validation, parsing or conversion, so any value, including null, is stored and returned
 * unchanged.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Core.CoreFunctions
{
    public class Xxcj_Model
    {
        private string deviceName;
        private string mac;
        private string userguid;
        private string area;
        private string version;
        private string cpu;
        private string system;
        private string videocard;
        private string image;
        private string ram;
        private string time;
        private string type;
        private string times;
        private string detail;
        private string item;

        public string DeviceName { get => deviceName; set => deviceName = value; }
        public string Mac { get => mac; set => mac = value; }
        public string Userguid { get => userguid; set => userguid = value; }
        public string Area { get => area; set => area = value; }
        public string Version { get => version; set => version = value; }
        public string CPU { get => cpu; set => cpu = value; }
        /// <summary>
        /// Inside this class the simple name System resolves to this property, so a reference to
        /// the System namespace here would need global::System.
        /// </summary>
        public string System { get => system; set => system = value; }
        public string VideoCard { get => videocard; set => videocard = value; }
        public string Image { get => image; set => image = value; }
        public string RAM { get => ram; set => ram = value; }
        /// <summary>
        /// Time and Times are kept as strings, so any date or number formatting and parsing is left
        /// to callers.
        /// </summary>
        public string Time { get => time; set => time = value; }
        public string Type { get => type; set => type = value; }
        public string Times { get => times; set => times = value; }
        public string Detail { get => detail; set => detail = value; }
        public string Item { get => item; set => item = value; }
    }
}
