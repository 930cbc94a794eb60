/*
 * Declares part of the partial Form subclass ThemedForm: a private nine-member enum DEyz, a public
 * by-ref MessageHandler delegate, and a private delegate eEyZ.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using BFNewsDownloaderApp;
using CommunitySDK;
using System.Windows.Forms;
using UnitTests;

namespace ValtaRel;

public partial class ThemedForm : Form
{
	private enum DEyz
	{
		TargetForm,
		TargetMonitor,
		TargetPoint,
		TargetRectangle,
		RestoreWindowPosition,
		FormBoundsAfterSetFormStartupScreen,
		DoNothing,
		DoNothingDisableFontScaling,
		Hidden
	}

	public delegate bool MessageHandler(ref Message m);

	private delegate void eEyZ(zIfU.BFData.AEpH methodAsync, object data);
}
