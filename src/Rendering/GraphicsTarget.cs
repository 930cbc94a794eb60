/*
 * Wraps a System.Drawing.Graphics for drawing onto a window handle, device context, bitmap,
 * existing Graphics or paint event, with one static factory per source. The factories for an
 * existing Graphics or a paint event use the first constructor, which borrows that object and
 * marks it external. The others use the second constructor, which creates its own Graphics.
 * Dispose releases only a Graphics this object created, and GetGraphics throws whenever none is
 * held.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ElvoRio;
using DirectNCore;
using Sentry;

namespace Rendering
{
  public partial class xIIa : GIle.oIlp
  {
    /// <summary>
    /// Stays null until a source is found, and is set back to null by Dispose.
    /// </summary>
    private System.Drawing.Graphics graphics = null;
    /// <summary>
    /// Set to true only by the borrowing constructor; it makes Dispose leave the Graphics to
    /// whoever supplied it.
    /// </summary>
    private readonly bool usesExternalGraphics = false;
    private static xIIa sharedInstance;

    // * Constructors
    private xIIa( System.Nullable<System.Drawing.Color> colourBackground, System.Drawing.Graphics existingGraphics, ElvoRio.BFPublicEnums.GraphicsTargetEnum target )
    {
      FnLg.znLS.zY7Q();
      this.BIIc( target );
      this.graphics = existingGraphics;
      this.usesExternalGraphics = true;
      // Only a supplied colour not equal to Color.Transparent triggers Clear. Color equality also
      // compares the known-colour identity, so Color.FromArgb(0, 255, 255, 255) still counts as
      // different and is cleared.
      if ( colourBackground.HasValue && colourBackground.Value != System.Drawing.Color.Transparent )
        this.Clear( colourBackground.Value );
    }

    /// <summary>
    /// Only one source is used, in priority order: hdc, then hwnd, then bitmap. A zero handle
    /// counts as absent. If all three are absent, graphics stays null and GetGraphics throws.
    /// </summary>
    private xIIa( System.Nullable<System.Drawing.Color> colourBackground, ElvoRio.BFPublicEnums.GraphicsTargetEnum target, System.Nullable<nint> hdc = null, System.Nullable<nint> hwnd = null, 
      System.Drawing.Bitmap bmp = null )
    {
      FnLg.znLS.zY7Q();
      this.BIIc( target );
      // A Nullable<nint> holding zero still has HasValue true, so the separate zero comparison is
      // what lets a zero handle fall through to the next source.
      if ( hdc.HasValue && hdc != System.IntPtr.Zero )
        this.graphics = System.Drawing.Graphics.FromHdc( hdc.Value );
      else if ( hwnd.HasValue && hwnd != System.IntPtr.Zero )
        this.graphics = System.Drawing.Graphics.FromHwnd( hwnd.Value );
      else if ( bmp != null )
        this.graphics = System.Drawing.Graphics.FromImage( bmp );
      if ( colourBackground.HasValue && colourBackground.Value != System.Drawing.Color.Transparent )
        this.Clear( colourBackground.Value );
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override System.Drawing.Graphics GetGraphics()
    {
      // Also throws for the borrowing constructor when it was given a null Graphics, and after
      // Dispose.
      return this.graphics != null ? this.graphics : throw new System.Exception( InH5.AnHh.KnQX( 1781784353 ^ 395112996 ^ BnLs.inLf.pn4Q.Wn4G ) );
    }

    public static xIIa FromGraphics( System.Drawing.Graphics existingGraphics, System.Nullable<System.Drawing.Color> colourBackground = null )
    {
      return new xIIa( colourBackground, existingGraphics, ElvoRio.BFPublicEnums.GraphicsTargetEnum.FromGraphics );
    }

    public static xIIa FromPaintEventArgs( System.Windows.Forms.PaintEventArgs paintEventArgs, System.Nullable<System.Drawing.Color> colourBackground = null )
    {
      // The Graphics belongs to the paint event, so it is borrowed here and never disposed.
      return new xIIa( colourBackground, paintEventArgs.Graphics, ElvoRio.BFPublicEnums.GraphicsTargetEnum.FromPaintEventArgs );
    }

    public static xIIa FromHwnd( System.IntPtr hwnd, System.Nullable<System.Drawing.Color> colourBackground = null )
    {
      return new xIIa( colourBackground, ElvoRio.BFPublicEnums.GraphicsTargetEnum.FromHwnd, new System.Nullable<nint>(), new System.Nullable<nint>( hwnd ), null );
    }

    public static xIIa FromNativeWindow( GarneNix.NativeWindows.NativeWindowBase window, System.Nullable<System.Drawing.Color> colourBackground = null )
    {
      return new xIIa( colourBackground, ElvoRio.BFPublicEnums.GraphicsTargetEnum.FromNativeWindow, new System.Nullable<nint>(), new System.Nullable<nint>( window.fIuq() ), null );
    }

    public static xIIa FromForm( ValtaRel.ThemedForm form, System.Nullable<System.Drawing.Color> colourBackground = null )
    {
      return new xIIa( colourBackground, ElvoRio.BFPublicEnums.GraphicsTargetEnum.FromForm, new System.Nullable<nint>(), new System.Nullable<nint>( form.HandleCACHETHREADSAFE ), null );
    }

    public static xIIa FromControl( System.Windows.Forms.Control control, System.Nullable<System.Drawing.Color> colourBackground = null )
    {
      // Reading Control.Handle creates the window handle if it does not exist yet, so calling this
      // on a control that has not been shown forces the handle to be created.
      return new xIIa( colourBackground, ElvoRio.BFPublicEnums.GraphicsTargetEnum.FromControl, new System.Nullable<nint>(), new System.Nullable<nint>( control.Handle ), null );
    }

    public static xIIa FromBitmap( System.Drawing.Bitmap bmp, System.Nullable<System.Drawing.Color> colourBackground = null )
    {
      return new xIIa( colourBackground, ElvoRio.BFPublicEnums.GraphicsTargetEnum.FromBitmap, new System.Nullable<nint>(), new System.Nullable<nint>(), bmp );
    }

    public static xIIa FromHdc( System.IntPtr hdc, System.Nullable<System.Drawing.Color> colourBackground = null )
    {
      return new xIIa( colourBackground, ElvoRio.BFPublicEnums.GraphicsTargetEnum.FromHdc, new System.Nullable<System.IntPtr>( hdc ), new System.Nullable<nint>(), null );
    }

    public static xIIa FromHdc( UIntPtr hdc, System.Nullable<System.Drawing.Color> colourBackground = null )
    {
      // The unsigned handle is converted with ToIntPtr and then takes the same path as the signed
      // overload.
      return new xIIa( colourBackground, ElvoRio.BFPublicEnums.GraphicsTargetEnum.FromHdc, new System.Nullable<nint>( byZ.eyM.ToIntPtr( hdc ) ), new System.Nullable<nint>(), null );
    }

    /// <summary>
    /// Nulls the field after disposing, so a second call or a later GetGraphics finds no Graphics.
    /// If disposing throws, the exception is logged and not rethrown, and the field keeps its old
    /// reference.
    /// </summary>
    public override void Dispose()
    {
      if ( this.usesExternalGraphics )
        return;
      try
      {
        System.Drawing.Graphics ownGraphics = this.graphics;
        if ( ownGraphics != null )
          ownGraphics.Dispose();
        this.graphics = null;
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( InH5.AnHh.KnQX( 855390465 ^ 746543744 ^ BnLs.inLf.pn4Q.xnW0 ), ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( -645596526 ^ -179355743 ^ BnLs.inLf.pn4Q.knWf ), InH5.AnHh.KnQX( 1835433888 ^ -896263182 ^ -1899276436 ^ BnLs.inLf.pn4Q.Tn48 ), 127 );
      }
    }

    internal static bool HasNoInstance()
    {
      return xIIa.sharedInstance == null;
    }

    internal static xIIa GetInstance()
    {
      return xIIa.sharedInstance;
    }
  }
}
