/*
 * Holds text details that identify one disk drive, in a form that can be serialized.
 */
using System;

namespace lib.info {
    [Serializable]
    public class DiskDriveInfo {
        public string serialNo;
        public string deviceId { get; }
        public string deviceName { get; }
        public string model;
        public string caption;
    }
}
