namespace DaldeTix.Common.Phidgets
{
    /// <summary>
    /// 代表步进马达动作讯息
    /// </summary>
    public class StepperActionInfo
    {
        /// <summary>
        /// 运转模式
        /// </summary>
        public enum enumRunMode 
        { 
            /// <summary>
            /// 定位模式
            /// </summary>
            Position, 
            /// <summary>
            /// 持续模式
            /// </summary>
            Continuous 
        }

        /// <summary>
        /// 运转方向
        /// </summary>
        public enum enumDirection 
        { 
            /// <summary>
            /// 顺时针
            /// </summary>
            Forward, 
            /// <summary>
            /// 逆时针
            /// </summary>
            Reverse
        }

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
        /// <summary>
        /// 运转模式
        /// </summary>
        public enumRunMode RunMode;
        /// <summary>
        /// 运转方向
        /// </summary>
        public enumDirection Direction;
        /// <summary>
        /// 是否接合
        /// </summary>
        public bool IsEngaged;
        /// <summary>
        /// 是否停止
        /// </summary>
        public bool IsStopped = true;
    }
}
