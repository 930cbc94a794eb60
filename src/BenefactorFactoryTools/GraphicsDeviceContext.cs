using System;
using System.Drawing;

namespace BenefactorFactoryTools
{
    /// <summary>
    /// The device context (HDC) of a Graphics, held while drawing through GDI-based APIs; it is
    /// handed back to the Graphics on Dispose.
    /// </summary>
    public sealed class GraphicsDeviceContext : IDisposable
    {
        private Graphics graphics;

        public GraphicsDeviceContext(string name, Graphics g)
        {
            Name = name;
            graphics = g;
            DeviceContext = g.GetHdc();
        }

        /// <summary>What the device context is taken for.</summary>
        public string Name { get; }

        public IntPtr DeviceContext { get; private set; }

        public void Dispose()
        {
            if (graphics != null)
            {
                graphics.ReleaseHdc(DeviceContext);
                graphics = null;
                DeviceContext = IntPtr.Zero;
            }
        }
    }
}
