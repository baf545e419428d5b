namespace DaldeTix.Common.Phidgets
{
    /// <summary>
    /// 定义Phidgets接口
    /// </summary>
    public interface IPhidgetsManager
    {
        /// <summary>
        /// 枚举Phidgets装置
        /// </summary>
        /// <returns>装置讯息</returns>
        PhidgetsDeviceInfo[] EnumDevices();

        /// <summary>
        /// 建立Phidgets Encoder类
        /// </summary>
        /// <param name="serialNumber">序列号</param>
        /// <returns>Encoder类</returns>
        IPhidgetsEncoder CreatePhidgetsEncoder(int serialNumber);

        /// <summary>
        /// 建立Phidgets Stepper类
        /// </summary>
        IPhidgetsStepper CreatePhidgetsStepMotor(int serialNumber);

    }
}
