using System;

namespace DaldeTix.Common.Phidgets
{
    /// <summary>
    /// 代表Phidgets装置信息
    /// </summary>
    public class PhidgetsDeviceInfo
    {
        /// <summary>
        /// 装置名称
        /// </summary>
        public string Name;
        
        /// <summary>
        /// 装置序号
        /// </summary>
        public int SerialNumber;

        /// <summary>
        /// 装置类型
        /// </summary>
        public string Type;
    }
}
