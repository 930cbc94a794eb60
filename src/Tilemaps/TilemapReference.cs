/*
 * Pairs a hashed tilemap reference with an integer offset; ToString prints the offset and the
 * reference's index.
 */
using GameFormatReader.Common.Data.HashFont;

namespace Tilemaps {
    public struct TilemapReference {
		internal HashReference<aENr.gENv> Tilemap;
		internal int Offset;
		internal TilemapReference (HashReference<aENr.gENv> tilemap, int offset) => (Tilemap, Offset) = (tilemap, offset);
		public override string ToString () => "offset: " + Offset + ", aether tilemap index: " + Tilemap.index;
	}

}
