namespace Tilemaps {
    public struct TilemapReference {
		internal FEsp.hEs1<aENr.gENv> Tilemap;
		internal int Offset;
		internal TilemapReference (FEsp.hEs1<aENr.gENv> tilemap, int offset) => (Tilemap, Offset) = (tilemap, offset);
		/// <summary>
		/// Offset is shown raw, alongside the tilemap's dEse value.
		/// </summary>
		public override string ToString () => "offset: " + Offset + ", aether tilemap index: " + Tilemap.dEse;
	}

}
