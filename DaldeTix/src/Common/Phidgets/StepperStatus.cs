namespace DaldeTix.Common.Phidgets
{
    /// <summary>
    /// 代表步进马达状态 
    /// </summary>
    public class StepperStatus
    {
        /// <summary>
        /// 速度限制
        /// </summary>
        public int VelocityLimit;

        /// <summary>
        /// 加速度
        /// </summary>
        public int Acceleration;

        /// <summary>
        /// 电流限制
        /// </summary>
        public int CurrentLimit;

        /// <summary>
        /// 目标位置
        /// </summary>
        public int TargetPosition;
    }
}
