using System;
using System.Threading;
using System.Threading.Tasks;
using ElvoRio;
using static ElvoRio.BFPublicEnums;

namespace zIfU
{
    public partial class BFData : IDisposable
    {
        /// <summary>
        /// The one main instance of this process (set by the constructor of a non-temporary
        /// instance, null before and after), for code that has no bfData of its own.
        /// </summary>
        public static BFData TIsX
        {
            get => SIKx;
            private set => SIKx = value;
        }

        /// <summary>
        /// The main instance, as TIsX.
        /// </summary>
        public static BFData xIsT()
        {
            return TIsX;
        }

        /// <summary>
        /// The body of StartWithNewThreadAsync: hands every argument to a LauncherState and runs
        /// its Run on a new thread, which becomes the program's UI thread (single-threaded
        /// apartment, as Windows Forms, the clipboard and drag and drop need). The task ends when
        /// that thread has ended, that is after the startup callback and everything it opened
        /// have finished.
        /// </summary>
        private async Task NewThreadEntryDelegateMethodAsync(
            BEpX setupMode,
            tImq.FIma productLogoSvg,
            Type langKeyType,
            yR9.wRA.PEZR debugInfoAppBuilder,
            Guid forceBrandingId,
            string commandLineOverrideNonCommandAsCommand,
            oEpg methodSetupLicenseKeyLists,
            VEd.kE6.OE30 methodSetupAdvancedSettings,
            BFLogFlagsEnum logFlags,
            LinkTagID linkTagOldVersion,
            NEpB methodBFPublicDataStartAsync,
            yEps exceptionsCaughtInDelegateFlags,
            bool isFakeDesignTimeConstructor)
        {
            LauncherState launcher = new LauncherState();
            launcher.setupMode = setupMode;
            launcher.productLogoSvg = productLogoSvg;
            launcher.langKeyType = langKeyType;
            launcher.debugInfoAppBuilder = debugInfoAppBuilder;
            launcher.forceBrandingId = forceBrandingId;
            launcher.commandLineOverrideNonCommandAsCommand = commandLineOverrideNonCommandAsCommand;
            launcher.methodSetupLicenseKeyLists = methodSetupLicenseKeyLists;
            launcher.methodSetupAdvancedSettings = methodSetupAdvancedSettings;
            launcher.logFlags = logFlags;
            launcher.linkTagOldVersion = linkTagOldVersion;
            launcher.isFakeDesignTimeConstructor = isFakeDesignTimeConstructor;
            launcher.methodBFPublicDataStartAsync = methodBFPublicDataStartAsync;
            launcher.exceptionsCaughtInDelegateFlags = exceptionsCaughtInDelegateFlags;
            launcher.thread = new Thread(launcher.Run);
            launcher.thread.SetApartmentState(ApartmentState.STA);
            launcher.thread.Start();
            await Task.Run(() => launcher.thread.Join());
        }
    }
}
