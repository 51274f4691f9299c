/*
 * Lists the allowed update intervals, pairing a number of days with localized text; All maps the
 * day count back to its instance.
 */
namespace PdfEditor.Forms
{
    public sealed class UpdatePeriod
    {
        public int Period;
        public string Description;

        private UpdatePeriod(int period, string description)
        {
            Period = period;
            Description = description;
        }

        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// The stored number is a length in days, not a list position, so the values 1, 7 and 30
        /// leave gaps.
        /// </summary>
        public static readonly UpdatePeriod EveryDay = new UpdatePeriod(1, WUL.Localization.ML.GetText("INF_EveryDay", "Every day"));
        public static readonly UpdatePeriod EveryWeek = new UpdatePeriod(7, WUL.Localization.ML.GetText("INF_EveryWeek", "Every week"));
        public static readonly UpdatePeriod EveryMonth = new UpdatePeriod(30, WUL.Localization.ML.GetText("INF_EveryMonth", "Every month"));

        public static System.Collections.Generic.Dictionary<int, UpdatePeriod> All
        {
            // Keys come from each Period, so All[7] returns EveryWeek, while 14 throws
            // KeyNotFoundException.
            get
            {
                System.Collections.Generic.Dictionary<int, UpdatePeriod> p = new System.Collections.Generic.Dictionary<int, UpdatePeriod>();

                p[EveryDay.Period] = EveryDay;
                p[EveryWeek.Period] = EveryWeek;
                p[EveryMonth.Period] = EveryMonth;

                return p;
            }
        }
    }
}
