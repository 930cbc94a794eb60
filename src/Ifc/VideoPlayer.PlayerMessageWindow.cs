namespace Ifc {
    public partial class VideoPlayer {
        private partial class PlayerMessageWindow {
            /// <summary>
            /// A message-only window of the player: the graph sends its events to it, and it hands
            /// them back to the player that owns it.
            /// </summary>
            internal PlayerMessageWindow(zIfU.BFData owner, VideoPlayer player)
                : base(owner, true, "VideoPlayerMessageWindow", "VideoPlayerMessageWindow", ElvoRio.BFRectangle.Empty) {
                this.player = player;
            }
        }
    }
}
