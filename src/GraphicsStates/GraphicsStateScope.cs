/*
 * Saves the state of a Graphics object when constructed and restores it on Dispose, so transform,
 * clipping and quality changes made inside a using block are undone. A null Graphics turns both
 * steps into no-ops.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;

#pragma warning disable SYSLIB1054, CA1401, CA1069, CA2211, CA2101, CS9193, SYSLIB1092, SYSLIB1090

namespace GraphicsStates
{
    public class GraphicsStateScope : IDisposable
    {
        private readonly Graphics graphics;
        private readonly GraphicsState savedState;
        private static GraphicsStateScope instance;

        public GraphicsStateScope(Graphics G)
        {  FnLg.znLS.zY7Q();
            graphics = G;
            if (graphics != null) savedState = graphics.Save();
        }

        public void Dispose()
        {
            if (graphics == null) return;
            // Restore also throws away any states saved after this one, so nested scopes have to
            // be disposed innermost first.
            if (savedState != null) graphics.Restore(savedState);
        }

        internal static bool HasNoInstance()
        {
            return instance is null;
        }

        internal static GraphicsStateScope GetInstance()
        {
            return instance;
        }
    }
}
