/*
 * Wraps three notification enums: push types as combinable flags, calendar units, and calendar
 * identifiers, each with None at zero.
 */
using System;

namespace Wellezo.Casino.Unity.Notifications
{
    public static class CasinoNotificationWrappers
    {
        /// <summary>
        /// The values are bit flags, so types combine; for example Alert | Sound is 1 + 4 = 5, and
        /// None (0) means no type is set.
        /// </summary>
        [Flags]
        public enum CasinoPushNotificationType
        {
            None        = 0,
            Alert       = 1 << 0, 
            Badge       = 1 << 1, 
            Sound       = 1 << 2, 
        }
    
        public enum CasinoNotificationCalendarUnit
        {
            None            = 0,
            Era             = 1,
            Year            = 2,
            Month           = 3,
            Day             = 4,
            Hour            = 5,
            Minute          = 6,
            Second          = 7,
            Week            = 8,
            Weekday         = 9,
            WeekdayOrdinal  = 10,
            Quarter         = 11
        }

        /// <summary>
        /// From BuddhistCalendar = 2 the values continue implicitly: ChineseCalendar is 3 and so on
        /// up to ISO8601Calendar at 11, so inserting or reordering members shifts every value after
        /// the change.
        /// </summary>
        public enum CasinoNotificationCalendarIdentifier
        {
            None                    = 0,
            GregorianCalendar       = 1,
            BuddhistCalendar        = 2,        
            ChineseCalendar,    
            HebrewCalendar,     
            IslamicCalendar,    
            IslamicCivilCalendar,
            JapaneseCalendar,    
            RepublicOfChinaCalendar,    
            PersianCalendar,
            IndianCalendar,
            ISO8601Calendar
        }
    }
}
