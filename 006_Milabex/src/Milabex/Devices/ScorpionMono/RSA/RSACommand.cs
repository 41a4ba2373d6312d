namespace Milabex.Devices.ScorpionMono.RSA
{
    public enum RSACommandType
    {
        RSACOM_NONE=0,
        RSACOM_Move2D=1,
        RSACOM_TakePicture = 2,
        RSACOM_TakeUTSample = 3,
        RSACOM_TurnToAngle = 4,
        RSACOM_CircleSaddleWeld = 5,
        
    }

    /// <summary>
    /// Field order sets the memory layout: two shorts, three doubles, six shorts.
    /// </summary>
    public struct RSACommand
    {
        public short CommandId;
        /// <summary>
        /// Holds an RSACommandType value stored as short.
        /// </summary>
        public short CommandType;
        public double Data1, Data2, Data3;
        public short Flag1, Flag2, Flag3, Flag4, Flag5, Flag6;
    }
}
