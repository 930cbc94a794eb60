// Stand-in for the Windows Runtime package API (Windows.Management.Deployment.PackageManager and
// Windows.ApplicationModel.Package from Windows.winmd), which a .NET Framework build made with the
// .NET SDK can't reference. It does the same job from the per-user package repository Windows
// keeps in the registry (AppModel\Repository\Packages: one key per package full name, with the
// package's install folder in PackageRootFolder). Where there is no such registry (not Windows),
// it finds no packages.
using System;
using System.Collections.Generic;

namespace Windows.Management.Deployment
{
    /// <summary>Lists the packages installed for the current user.</summary>
    public sealed class PackageManager
    {
        private const string RepositoryKey = @"Software\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\Repository\Packages";

        /// <summary>The packages installed for the current user.</summary>
        public IEnumerable<Windows.ApplicationModel.Package> FindPackages()
        {
            List<Windows.ApplicationModel.Package> packages = new List<Windows.ApplicationModel.Package>();
            using (Microsoft.Win32.RegistryKey repository = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RepositoryKey, false))
            {
                if (repository == null)
                {
                    return packages;
                }
                foreach (string fullName in repository.GetSubKeyNames())
                {
                    using (Microsoft.Win32.RegistryKey package = repository.OpenSubKey(fullName, false))
                    {
                        string root = package?.GetValue("PackageRootFolder") as string;
                        if (!string.IsNullOrEmpty(root))
                        {
                            packages.Add(new Windows.ApplicationModel.Package(fullName, root));
                        }
                    }
                }
            }
            return packages;
        }
    }
}

namespace Windows.ApplicationModel
{
    /// <summary>An installed package: its identity and its install folder.</summary>
    public sealed class Package
    {
        public PackageId Id { get; }
        public Windows.Storage.StorageFolder InstalledLocation { get; }

        internal Package(string fullName, string installedPath)
        {
            Id = new PackageId(fullName);
            InstalledLocation = new Windows.Storage.StorageFolder(installedPath);
        }
    }

    /// <summary>
    /// A package's identity. The full name is Name_Version_Architecture_ResourceId_PublisherId;
    /// the family name is Name_PublisherId.
    /// </summary>
    public sealed class PackageId
    {
        public string FullName { get; }
        public string Name { get; }
        public string FamilyName { get; }

        internal PackageId(string fullName)
        {
            FullName = fullName ?? "";
            string[] parts = FullName.Split('_');
            Name = parts[0];
            FamilyName = parts.Length >= 5 ? parts[0] + "_" + parts[parts.Length - 1] : FullName;
        }
    }
}

namespace Windows.Storage
{
    /// <summary>A folder on disk.</summary>
    public sealed class StorageFolder
    {
        public string Path { get; }

        internal StorageFolder(string path)
        {
            Path = path ?? "";
        }
    }
}
