/*
 * Turns an English three-letter month abbreviation or a month number into the Russian month name
 * in genitive form, the form used after a day number in a date.
 */
namespace SolnoLor.Common.Converters
{
    public static class MonthConverter
    {
        private static readonly string[] monthsEn = {
            "Jan",
            "Feb",
            "Mar",
            "Apr",
            "May",
            "Jun",
            "Jul",
            "Aug",
            "Sep",
            "Oct",
            "Nov",
            "Dec"
        };

        /// <summary>
        /// Each month accepts two spellings: the case-sensitive abbreviation, such as "Mar", or the
        /// number as plain digits, such as "3". Both return "Марта". A number with a leading zero,
        /// like "03", matches nothing.
        /// </summary>
        public static string ReplaceMonth(string input)
        {
            switch (input)
            {
                case "Jan":
                case "1":
                    return "Января";
                case "Feb":
                case "2":
                    return "Февраля";
                case "Mar":
                case "3":
                    return "Марта";
                case "Apr":
                case "4":
                    return "Апреля";
                case "May":
                case "5":
                    return "Мая";
                case "Jun":
                case "6":
                    return "Июня";
                case "Jul":
                case "7":
                    return "Июля";
                case "Aug":
                case "8":
                    return "Августа";
                case "Sep":
                case "9":
                    return "Сентября";
                case "Oct":
                case "10":
                    return "Октября";
                case "Nov":
                case "11":
                    return "Ноября";
                case "Dec":
                case "12":
                    return "Декабря";
                // Any unmatched input, null included, yields an empty string rather than an
                // exception.
                default:
                    return string.Empty;
            }
        }
    }
}
