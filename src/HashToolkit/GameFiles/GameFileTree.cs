/*
 * Models a tree of game file nodes in which every node keeps its parent and name, and directories
 * also hold a child list. A node's full path joins its ancestors' names with a separator and is
 * cached on first read.
 */
using HashToolkit.GameFiles.Directories;

namespace HashToolkit.GameFiles
{
    public class GameFileNode
    {
        private GameDirectory? parent;

        private readonly string name;
        private string? fullName;

        internal GameFileNode(GameDirectory? parentDirectory, string nodeName)
        {
            SetParent(parentDirectory);
            name = nodeName;
        }

        public GameDirectory? GetParent() => parent;
        internal void SetParent(GameDirectory? value) => parent = value;

        public string Name => name;

        public string FullName
        {
            get
            {
                // The path is computed once and then reused, so a later SetParent call does not
                // change it. A root returns just its name; any other node returns its parent's
                // full name, then the separator string from the lookup call, then its own name.
                return fullName ??= (GetParent() == null ? Name : GetParent()!.FullName + InH5.AnHh.KnQX(-1382551077 ^ -1825599967 ^ BnLs.inLf.pn4Q.Gn4D) + Name);
            }
        }
    }
}

namespace HashToolkit.GameFiles.Directories
{
    public class GameDirectory : GameFileNode
    {
        private IReadOnlyList<GameFileNode> children = null!;

        internal GameDirectory(GameDirectory? parentDirectory, string directoryName) : base(parentDirectory, directoryName)
        {
        }

        public IReadOnlyList<GameFileNode> GetChildren() => children;
        internal void SetChildren(IReadOnlyList<GameFileNode> value) => children = value;
    }
}

namespace HashToolkit.GameFiles.Files
{
    public class GameFile : GameFileNode
    {
        internal GameFile(Directories.GameDirectory? parentDirectory, string fileName) : base(parentDirectory, fileName)
        {
        }
    }
}
