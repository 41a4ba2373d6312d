// Stand-in for BBBCSIO.OutputPortMM and GpioEnum: a GPIO output line of a board this machine does
// not have. Each level written is reported on the console ("GPIO67 low").
using System;

namespace BBBCSIO
{
    public enum GpioEnum
    {
        GPIO67 = 67
    }

    public class OutputPortMM : IDisposable
    {
        private readonly GpioEnum m_gpio;
        private bool m_open = true;

        public OutputPortMM(GpioEnum _gpio)
        {
            m_gpio = _gpio;
        }

        public void Write(bool _state)
        {
            if (!m_open)
            {
                throw new InvalidOperationException("Port closed");
            }
            Console.WriteLine("{0} {1}", m_gpio, _state ? "high" : "low");
        }

        public void ClosePort()
        {
            m_open = false;
        }

        public void Dispose()
        {
            ClosePort();
        }
    }
}
