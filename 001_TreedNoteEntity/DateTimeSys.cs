/*
 * Extension helpers that shift DateTime values between local wall time and UTC using the machine's
 * time zone, and format them as fixed text patterns.
 */
using System;


namespace Selvetix.TreedNote.WinPc.Entity
{
    public static class DateTimeSys
    {
        /// <summary>
        /// Captured once when the class is first used. BaseUtcOffset excludes daylight saving, so
        /// it can differ from the per-date offset the conversion methods compute.
        /// </summary>
        private static TimeSpan _sysUtcOffset = TimeZoneInfo.Local.BaseUtcOffset;

        public static TimeSpan SysUtcOffset
        {
            get { return _sysUtcOffset; }
        }

        public static String UtcNowIso
        {
            get
            {
                return DateTime.Now.ToUtcTime().ToISOString();
            }
        }

        /// <summary>
        /// Treats d as local time whatever its Kind and subtracts the offset valid on that date, so
        /// in a UTC+8 zone 10:00 becomes 02:00; the Kind is left unchanged.
        /// </summary>
        public static DateTime ToUtcTime(this DateTime d)
        {
            return d.Add(-TimeZoneInfo.Local.GetUtcOffset(d));
        }

        public static DateTime UtcToSoftwareTime(this DateTime utcTime)
        {
            // Reverse of ToUtcTime: the offset is looked up with the value marked as UTC and then
            // added, so 02:00 in UTC+8 gives 10:00.
            return utcTime.Add(TimeZoneInfo.Local.GetUtcOffset(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc)));
        }

        public static String ToDateStr(this DateTime? d)
        {
            if(d.HasValue)
            return  d.Value.ToString("yyyy-MM-dd");

            return "";
        }
        
        public static String ToISOMillisecondString(this DateTime d)
        {
            return d.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff");
        }

        public static String ToISOString(this DateTime d)
        {
            // The sortable "s" pattern gives yyyy-MM-ddTHH:mm:ss with no fraction and no zone
            // suffix.
            return d.ToString("s");
        }

        public static String ToShortDateStr(this DateTime d)
        {
            return d.ToString("yyyy-MM-dd");
        }

        public static String ToShortDateTimeStr(this DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
