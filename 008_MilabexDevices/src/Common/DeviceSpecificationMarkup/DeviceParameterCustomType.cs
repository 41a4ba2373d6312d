/*
 * Maps a device parameter's declared data type to the matching .NET type, for example Integer to
 * Int32 and Double to Double. It throws for any value outside the five kinds listed.
 */
using System;

namespace Milabex.Devices.Common.DeviceSpecificationMarkup
{
    public class DeviceParameterCustomType
    {
        private DeviceParameter deviceParameter;

        public DeviceParameterCustomType(DeviceParameter deviceParameter)
        {
            this.deviceParameter = deviceParameter;
        }

        public Type GetParameterType(DeviceParameter deviceParameter)
        {
            switch (deviceParameter.DataType)
            {
                case DeviceParameterType.Boolean:
                    return typeof(System.Boolean);

                case DeviceParameterType.Byte:
                    return typeof(System.Byte);

                case DeviceParameterType.Double:
                    return typeof(System.Double);

                case DeviceParameterType.Integer:
                    return typeof(System.Int32);

                case DeviceParameterType.String:
                    return typeof(System.String);
                // This branch is reached by values cast from numbers outside 0 to 4, since
                // DeviceParameterType defines only those five.
                default:
                    throw new Exception("Unsupported parameter type");
            }
        }
    }
}
