// Stand-in for the Windows Runtime toast notification API (Windows.UI.Notifications'
// ToastNotification, ToastNotificationManager and ToastNotifier, and Windows.Data.Xml.Dom's
// XmlDocument from Windows.winmd), which a .NET Framework build made with the .NET SDK can't
// reference. The XML document parses as the real one does; showing a toast needs the Windows
// notification platform, so where there is none Show throws and the caller's catch logs it.
using System;

namespace Windows.Data.Xml.Dom
{
    /// <summary>An XML document: the content of a toast.</summary>
    public sealed class XmlDocument
    {
        private readonly System.Xml.XmlDocument document = new System.Xml.XmlDocument();

        /// <summary>Loads the document from XML text; malformed text throws.</summary>
        public void LoadXml(string xml)
        {
            document.LoadXml(xml);
        }

        /// <summary>The document as XML text.</summary>
        public string GetXml() => document.OuterXml;
    }
}

namespace Windows.UI.Notifications
{
    /// <summary>A toast made from its XML content.</summary>
    public sealed class ToastNotification
    {
        public ToastNotification(Windows.Data.Xml.Dom.XmlDocument content)
        {
            Content = content ?? throw new ArgumentNullException(nameof(content));
        }

        /// <summary>The toast's content.</summary>
        public Windows.Data.Xml.Dom.XmlDocument Content { get; }

        /// <summary>When the toast goes from the action centre; null for the system's default.</summary>
        public DateTimeOffset? ExpirationTime { get; set; }
    }

    /// <summary>Shows toasts for one app id.</summary>
    public sealed class ToastNotifier
    {
        internal ToastNotifier(string applicationId)
        {
            ApplicationId = applicationId;
        }

        /// <summary>The app id the toasts are shown under.</summary>
        public string ApplicationId { get; }

        /// <summary>Shows the toast; without the Windows notification platform this throws.</summary>
        public void Show(ToastNotification notification)
        {
            if (notification == null)
            {
                throw new ArgumentNullException(nameof(notification));
            }
            throw new PlatformNotSupportedException("Toast notifications need the Windows notification platform, which is not here.");
        }
    }

    /// <summary>Makes toast notifiers.</summary>
    public static class ToastNotificationManager
    {
        /// <summary>A notifier for the app id.</summary>
        public static ToastNotifier CreateToastNotifier(string applicationId)
        {
            return new ToastNotifier(applicationId ?? throw new ArgumentNullException(nameof(applicationId)));
        }
    }
}
