/*
 * Carries callback data as a mutable property bag of string identifiers, a signature-completion
 * time, a list of Document items and client machine details. Each property reads and writes one
 * private field with no validation, and the list starts null until assigned.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Entities
{
    public class ZzcallbackEntity
    {
        private string _tradingSystemCode;
        private string _callbackRequestType;
        /// <summary>
        /// Kept as text, so whatever timestamp format arrives is returned unchanged, without
        /// parsing.
        /// </summary>
        private string _completedSignatureTime;
        private List<Document> _document;
        private string _ipaddress;
        private string _macAddress;
        private string _cpuSn;
        private string _hardDiskSerialNumber;

        public string tradingSystemCode
        {
            get { return _tradingSystemCode; }
            set { _tradingSystemCode = value; }
        }
        public string callbackRequestType
        {
            get { return _callbackRequestType; }
            set { _callbackRequestType = value; }
        }
        public string completedSignatureTime
        {
            get { return _completedSignatureTime; }
            set { _completedSignatureTime = value; }
        }
        public List<Document> document
        {
            get { return _document; }
            set { _document = value; }
        }
        public string ipAddress
        {
            get { return _ipaddress; }
            set { _ipaddress = value; }
        }
        public string macAddress
        {
            get { return _macAddress; }
            set { _macAddress = value; }
        }
        /// <summary>
        /// The public names differ from their fields: hardDiskSn uses _hardDiskSerialNumber, and
        /// ipAddress likewise uses _ipaddress.
        /// </summary>
        public string cpuSn { get => _cpuSn; set => _cpuSn = value; }
        public string hardDiskSn { get => _hardDiskSerialNumber; set => _hardDiskSerialNumber = value; }
    }
}
