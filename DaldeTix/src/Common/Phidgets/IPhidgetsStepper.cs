namespace DaldeTix.Common.Phidgets
{
    /// <summary>
    /// 定义Phidgets Stepper接口
    /// </summary>
    public interface IPhidgetsStepper
    {
        /// <summary>
        /// 取得Phidgets装置是否开启
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// 初始化Phidgets装置
        /// </summary>
        bool InitDevice();

        /// <summary>
        /// 取得目前步进马达状态
        /// </summary>
        /// <returns>目前步进马达状态</returns>
        StepperStatus Status { get; }

        /// <summary>
        /// 设定步进马达动作
        /// </summary>
        /// <param name="info">动作讯息</param>
        /// <returns>设定成功/失败</returns>
        bool DoAction(StepperActionInfo info);
    }
}
