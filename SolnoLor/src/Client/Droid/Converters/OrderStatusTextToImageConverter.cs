/*
 * Picks a list status icon by comparing an order status's display text, after lowercasing, with
 * fixed Russian phrases. Text that matches none of them gets the same icon as the first group.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace SolnoLor.Client.Droid.Converters
{
    public class OrderStatusTextToImageConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value passes the cast, but the lowercasing in GetOrderStatusImageByText then
            // throws NullReferenceException.
            return GetOrderStatusImageByText((string)value);
        }

        public static int GetOrderStatusImageByText(string status)
        {
            // ToLower uses the current culture. The text must match a case exactly after
            // lowercasing; any difference in wording or spacing falls to the default.
            switch (status.ToLower())
            {
                // This group shares ic_list_status_apej, which is also the default image.
                case "принято от заявителя":
                case "подписано всеми заявителями":
                case "принято ведомством":
                case "входящее сообщение":
                case "исходящее сообщение":
                case "запрос подтвержден":
                    return Resource.Drawable.ic_list_status_apej;
                // These phrases share ic_list_status_aget.
                case "отправлено в ведомство":
                case "промежуточные результаты от ведомства":
                case "в процессе отмены":
                case "заявка требует доп корректировки":
                case "ожидание доп. инфо от пользователя":
                case "ожидание подписания другими заявителями":
                case "поставлен в очередь на обработку":
                    return Resource.Drawable.ic_list_status_aget;
                case "исполнено":
                    return Resource.Drawable.ic_list_status_ajfj;
                // These phrases share ic_list_status_ajfh.
                case "отказ":
                case "ошибка отправки в ведомство":
                case "отменено":
                case "неподтвержденная отмена":
                case "ошибка обработки результата":
                case "неизвестный статус":
                case "заявление не может быть принято ведомством":
                case "спрок подтверждения истек":
                case "запрос отклонен":
                case "срок подтверждения истек":
                    return Resource.Drawable.ic_list_status_ajfh;
                case "запрос на получение услуги":
                    return Resource.Drawable.ic_list_status_agoj;
                case "черновик заявления":
                    return Resource.Drawable.ic_list_status_ajfi;
                // Unknown text gets the same image as the first group.
                default:
                    return Resource.Drawable.ic_list_status_apej;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
