using System;
using System.Drawing;

namespace zmp;

public abstract class FontHelper {
	internal static FontHelper _instance;

	[zcq.Gca]
	public static Font GetSystemFontNEEDSDISPOSE(Font systemFont) {
		Font result = default(Font);
		try {
			if (systemFont == null) {
				systemFont = SystemFonts.DefaultFont;
			}
			string text = tImF.GImg.cImi.PnDx();
			if (text.Length > 0) {
				float sizeInPoints = systemFont.SizeInPoints;
				// The size is read first because the incoming font is disposed here and must not
				// be used afterwards.
				systemFont.Dispose();
				result = new Font(text, sizeInPoints, GraphicsUnit.Point);
			}
			else {
				result = systemFont;
			}
		}
		catch (Exception ex) {
			// On any failure the error is logged and the incoming or default font is returned.
			dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-830590478 ^ 2063561520 ^ BnLs.inLf.pn4Q.Bn4X), InH5.AnHh.KnQX(-1387356864 ^ -1490726938 ^ BnLs.inLf.pn4Q.RnLG), 27);
			Font defaultFont = systemFont;
			if (systemFont == null) {
				defaultFont = SystemFonts.DefaultFont;
			}
			result = defaultFont;
		}
		return result;
	}

	internal static bool HasNoInstance() {
		return _instance == null;
	}

	internal static FontHelper GetInstance() {
		return _instance;
	}
}
