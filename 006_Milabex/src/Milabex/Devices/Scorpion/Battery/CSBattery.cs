/*
 * Holds a snapshot of smart-battery readings deserialized from JSON with Newtonsoft.Json. Each
 * UInt16 reading goes through a converter that turns any unreadable or out-of-range number into
 * 65535, so one bad value does not fail the whole object. Other numeric, string and date fields
 * use the serializer's default handling.
 */
using System;
using Newtonsoft.Json;

namespace Milabex.Devices.Scorpion.Battery
{
    /// <summary>
    /// OutOfBounds conversion. Value out or range get set to .Max value.
    /// </summary>
    public class SBSOutOfBoundsConverter<T> : JsonConverter
    {
        /// <summary>
        /// When the converter is applied by attribute, this check is not consulted, so it matters
        /// only if the converter is registered globally.
        /// </summary>
        public override bool CanConvert(Type _objectType)
        {
            return _objectType == typeof(ushort);
        }

        public override object ReadJson(JsonReader _reader, Type _objectType, object _existingValue, JsonSerializer _serializer)
        {

            try
            {
                // Json.NET hands integer tokens over boxed as Int64, so unboxing to long works for
                // them; a float, string or null token makes the cast throw and ends in the catch.
                long val = (long)_reader.Value;
                // For example, 70000 and -1 both give 65535, while 42 comes back as 42; a genuine
                // reading of 65535 cannot be told apart from a clamped one.
                if (val > ushort.MaxValue || val < 0)
                    return ushort.MaxValue;

                return (ushort)val;
            }
            catch
            {
                return ushort.MaxValue;
            }
        }

        public override void WriteJson(JsonWriter _writer, object _value, JsonSerializer _serializer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// With CanWrite false, the serializer writes these properties itself, so the throwing
        /// WriteJson is not reached.
        /// </summary>
        public override bool CanWrite => false;
    }

    public class SBSBatteryState
    {
        public SBSBatteryState()
        {
        }

        /* Using json objects to manage out of bound values.
         */
        [JsonConverter(typeof(SBSOutOfBoundsConverter<UInt16>))]
        public UInt16 AbsoluteStateOfCharge { get; set; }

        public double AtRate { get; set; }

        public bool AtRateOK { get; set; }
        
        public double AverageCurrent { get; set; }

        [JsonConverter(typeof(SBSOutOfBoundsConverter<UInt16>))]
        public UInt16 AverageTimeToEmpty { get; set; }

        [JsonConverter(typeof(SBSOutOfBoundsConverter<UInt16>))]
        public UInt16 AverageTimeToFull { get; set; }

        public double Current { get; set; }

        [JsonConverter(typeof(SBSOutOfBoundsConverter<UInt16>))]
        public UInt16 CycleCount { get; set; }

        public double DesignCapacity { get; set; }

        public double DesignVoltage { get; set; }

        public String DeviceChemistry { get; set; }


        public String DeviceName { get; set; }

        public DateTime ManufactureDate { get; set; }

        public string ManufacturerName { get; set; }

        [JsonConverter(typeof(SBSOutOfBoundsConverter<UInt16>))]
        public UInt16 MaxError { get; set; }

        [JsonConverter(typeof(SBSOutOfBoundsConverter<UInt16>))]
        public UInt16 RelativeStateOfCharge { get; set; }

        [JsonConverter(typeof(SBSOutOfBoundsConverter<UInt16>))]
        public UInt16 RunTimeToEmpty { get; set; }

        [JsonConverter(typeof(SBSOutOfBoundsConverter<UInt16>))]
        public UInt16 SerialNumber { get; set; }

        public double Temperature { get; set; }

        public DateTime Time { get; set; }

        public double Voltage { get; set; }
    }
}
