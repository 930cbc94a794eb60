namespace GarneNix
{
	public abstract partial class UniversalAppHelper
	{
		/// <summary>
		/// An app id whose package part is a package full name
		/// (Name_Version_Architecture_ResourceId_PublisherId) comes back with the package family
		/// name (Name_PublisherId) instead; the "!application" part stays. Any other id comes back
		/// unchanged. E.g. "A.B_1.0.0.0_x64__8we!App" gives "A.B_8we!App".
		/// </summary>
		public static string GetPackageNameFromFullName(string universalAppId)
		{
			if (string.IsNullOrEmpty(universalAppId))
				return universalAppId ?? "";

			string application = "";
			string package = universalAppId;
			int bang = universalAppId.IndexOf('!');
			if (bang >= 0)
			{
				package = universalAppId.Substring(0, bang);
				application = universalAppId.Substring(bang);
			}

			string[] parts = package.Split('_');
			if (parts.Length != 5 || parts[0].Length == 0 || parts[4].Length == 0)
				return universalAppId;

			return parts[0] + "_" + parts[4] + application;
		}
	}
}
