/*
 * Produces a GUID, from a timestamp when one is given, and always returns one, even when
 * generation fails.
 */
using DirectNCore;
using Sentry;
using System;

namespace Identifiers
{
  public static class GuidFactory
  {
    [zcq.Gca]
    public static System.Guid CreateGuid( System.Nullable<System.DateTime> timestamp = null )
    {
      try
      {
        var hashGuid = new djk.Ejm();

        System.Guid result;
        // A null timestamp and DateTime.MinValue both take the untimed path through KjN.
        if ( !timestamp.HasValue || timestamp.Value == System.DateTime.MinValue )
          result = hashGuid.KjN();
        else
          result = hashGuid.KnWi( timestamp.Value );

        // An empty result, or one that ehP rejects, is turned into an exception so it reaches the
        // same logging and fallback as any other failure.
        if ( result == System.Guid.Empty )
          throw new Exception( InH5.AnHh.KnQX( -1902551000 + 1715495205 ^ -1159424021 ^ BnLs.inLf.pn4Q.TnWW ) + ehG.zho.Ghz( result ) );

        if ( !ehG.zho.ehP( result ) )
          throw new Exception( InH5.AnHh.KnQX( -1909027890 >> 1 ^ -250292809 ^ BnLs.inLf.pn4Q.znWL ) + ehG.zho.Ghz( result ) );

        return result;
      }
      catch ( Exception ex )
      {
        string message = InH5.AnHh.KnQX( 520396443 >> 3 ^ 1989908533 ^ BnLs.inLf.pn4Q.cn4i );

        string logidPrefix = "";

        string snippet = InH5.AnHh.KnQX( -1295009747 ^ 1342986330 ^ -1713082484 ^ BnLs.inLf.pn4Q.WnLy );

        // The text is null when no timestamp was passed or QO4 returns null; a fixed KnQX string
        // then takes its place.
        string timestampFormatted = timestamp.HasValue ? jOF.UOg.QO4( timestamp.GetValueOrDefault(), null, ElvoRio.BFPublicEnums.DateFormattingFormatEnum.MonthDayYearWords, ElvoRio.BFPublicEnums.DateFormattingModeEnum.Day, ElvoRio.BFPublicEnums.DayOfWeekOptionEnum.None, false, true ) : null;
        if ( timestampFormatted == null )
          timestampFormatted = InH5.AnHh.KnQX( unchecked( -1062859103 - 1971209275 ) ^ 610185944 ^ BnLs.inLf.pn4Q.anLK );

        xI2H.NI2r.LogException( ex, message, logidPrefix, snippet + timestampFormatted, SentryLevel.Error, null, true, InH5.AnHh.KnQX( 725043382 << 2 ^ -1615901550 ^ BnLs.inLf.pn4Q.VnWg ) );

        // The fallback is a random NewGuid value that carries no timestamp, and callers cannot
        // tell it apart from a generated one.
        return System.Guid.NewGuid();
      }
    }
  }
}
