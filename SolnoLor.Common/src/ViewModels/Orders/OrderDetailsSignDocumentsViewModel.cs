/*
 * View model for a page that shows the electronic-signature check of one order. Init stores the
 * order id and server link, and Activated then calls LoadSignDoc, which uses them to fetch the
 * signature report from IOrderContentProvider. LoadSignDoc copies the report into bindable string
 * properties and sets VerificationStatus. Four read-only properties (StatusText,
 * StatusTextDescription, IsStatusDescription, IsContentVisile) have no storage of their own and
 * are computed from VerificationStatus on every read. The VerificationStatus setter raises their
 * change notifications, so Init must run before activation for the request to carry the right
 * order.
 */
using System;
using System.Linq;
using SolnoLor.Common.ViewModels.Base;
using SolnoLor.ContentProviders.Face;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using SolnoLor.Entities.Orders;
using SolnoLor.Entities.Extensions;

namespace SolnoLor.Common.ViewModels.Orders
{
    /// <summary>
    /// Модель страницы "Подписи и ЭП".
    /// </summary>
    public class OrderDetailsSignDocumentsViewModel : BusyCapableViewModel
    {
        #region Поля для свойств.
        /// <summary>
        /// Only stored state behind the four computed status properties; change it only through
        /// VerificationStatus so their notifications fire.
        /// </summary>
        private SignStatus _verificationStatus;
        private string _issuer;
        private string _subject;
        private string _signStatusText;
        private string _serial;
        private string _signPeriod;
        private string _verificationDate;
        private string _signSertificateStatus;
        /// <summary>
        /// Set only by Init and passed unchanged to GetSignDocuments together with _orderId.
        /// </summary>
        private string _link;
        private long _orderId;
        #endregion

        #region Свойства.
        /// <summary>
        /// Заголовок страницы.
        /// </summary>
        public override string PageTitle
        {
            get { return StringResources.OrderSignDetails_PageTitle; }
        }

        /// <summary>
        /// Текст статуса сертификата     
        /// </summary>
        public string StatusText
        {
            // Sorts statuses into four texts: Ok gives StatusOk, twelve check-failure statuses
            // give StatusFail, NotValidSign and the five Check*Status values give StatusNotValid,
            // and everything else gives InProgress.
            get
            {
                switch (VerificationStatus)
                {
                    case SignStatus.Ok:
                        return StringResources.OrderDetailsSignDocuments_StatusOk;
                    case SignStatus.ForSignNotValid:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;   //Ошибка при проверке подписи ПГУ
                    case SignStatus.IncorrectSign:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;   //Подпись некорректна
                    case SignStatus.BlocksIsIncorrect:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;   //Блоки подписи некорректны
                    case SignStatus.ErrorRetrievingCertificate:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;   //Ошибка получения сертификата
                    case SignStatus.WithoutSignDocuments:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;   //В пакете нет подписанных документов
                    case SignStatus.PackageMismatch:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;   //В пакете нет заявления
                    case SignStatus.NotMatchingKeyPairs:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;   //Есть подписи, которые распознаны неверно
                    case SignStatus.SignDocumentsNotMatchFormPgu:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;    //Документы в пакете не соответствуют документам загруженным на форму ПГУ
                    case SignStatus.SignPackageNotCompare:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;  //Сравнение пакета не выполнено
                    case SignStatus.DataToVerifyNotMatchFormPgu:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;
                    case SignStatus.SignMethodUnknown:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;     //Статус неизвестен
                    case SignStatus.CheckStatusWorkerUnknown:
                        return StringResources.OrderDetailsSignDocuments_StatusFail;   //Сравнение документов в пакете с документами c формы ПГУ не выполнено
                    case SignStatus.NotValidSign:
                         return StringResources.OrderDetailsSignDocuments_StatusNotValid;
                    case SignStatus.CheckPkcsStatus:
                         return StringResources.OrderDetailsSignDocuments_StatusNotValid;
                    case SignStatus.CheckChainStatus:
                         return StringResources.OrderDetailsSignDocuments_StatusNotValid;
                    case SignStatus.CheckRevocationStatus:
                         return StringResources.OrderDetailsSignDocuments_StatusNotValid;
                    case SignStatus.CheckCertificateStatus:
                         return StringResources.OrderDetailsSignDocuments_StatusNotValid;
                    case SignStatus.CheckTimeStampStatus:
                         return StringResources.OrderDetailsSignDocuments_StatusNotValid;
                    // Reached by any status not listed above, VerificationInProgress among them,
                    // so a new enum member shows as "in progress" until it is added to a group.
                    default:
                        return StringResources.OrderDetailsSignDocuments_StatusInProgress;
                }
            }
        }

        /// <summary>
        /// Описание статуса сертификата     
        /// </summary>
        public string StatusTextDescription
        {
            // Same grouping as StatusText, but Ok and the six invalid-signature statuses return an
            // empty string, so only failures and unlisted statuses produce a description.
            get
            {
                switch (VerificationStatus)
                {
                    case SignStatus.Ok:
                        return string.Empty;
                    case SignStatus.ForSignNotValid:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;   //Ошибка при проверке подписи ПГУ
                    case SignStatus.IncorrectSign:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;   //Подпись некорректна
                    case SignStatus.BlocksIsIncorrect:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;   //Блоки подписи некорректны
                    case SignStatus.ErrorRetrievingCertificate:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;   //Ошибка получения сертификата
                    case SignStatus.WithoutSignDocuments:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;   //В пакете нет подписанных документов
                    case SignStatus.PackageMismatch:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;   //В пакете нет заявления
                    case SignStatus.NotMatchingKeyPairs:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;   //Есть подписи, которые распознаны неверно
                    case SignStatus.SignDocumentsNotMatchFormPgu:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;    //Документы в пакете не соответствуют документам загруженным на форму ПГУ
                    case SignStatus.SignPackageNotCompare:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;  //Сравнение пакета не выполнено
                    case SignStatus.DataToVerifyNotMatchFormPgu:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;
                    case SignStatus.SignMethodUnknown:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;     //Статус неизвестен
                    case SignStatus.CheckStatusWorkerUnknown:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionFail;   //Сравнение документов в пакете с документами c формы ПГУ не выполнено
                    case SignStatus.NotValidSign:
                         return string.Empty;
                    case SignStatus.CheckPkcsStatus:
                         return string.Empty;
                    case SignStatus.CheckChainStatus:
                         return string.Empty;
                    case SignStatus.CheckRevocationStatus:
                         return string.Empty;
                    case SignStatus.CheckCertificateStatus:
                         return string.Empty;
                    case SignStatus.CheckTimeStampStatus:
                         return string.Empty;
                    // Unlisted statuses, VerificationInProgress included, get the in-progress
                    // description text.
                    default:
                        return StringResources.OrderDetailsSignDocuments_StatusDescriptionInProgress;
                }
            }
        }

        /// <summary>
        /// Статус сертификата.
        /// </summary>
        public SignStatus VerificationStatus
        {
            get
            {
                return _verificationStatus;
            }
            set
            {
                // No equality check: assigning the same value still raises all five notifications
                // below.
                _verificationStatus = value;
                // The computed properties have no setters, so these calls are the only way
                // bindings learn they changed; any new property derived from VerificationStatus
                // must be added to this list.
                RaisePropertyChanged(() => VerificationStatus);
                RaisePropertyChanged(() => IsStatusDescription);
                RaisePropertyChanged(() => StatusTextDescription);
                RaisePropertyChanged(() => StatusText);
                RaisePropertyChanged(() => IsContentVisile);
              }
        }

        /// <summary>
        /// Описание статуса
        /// </summary>
        public bool IsStatusDescription
        {
            // True for the twelve failure statuses and for VerificationInProgress; false for Ok,
            // the six invalid-signature statuses and any other status. An unlisted status other
            // than VerificationInProgress therefore gets a non-empty description from
            // StatusTextDescription while this returns false.
            get
            {
                switch (VerificationStatus)
                {
                    case SignStatus.Ok:
                        return false;
                    case SignStatus.ForSignNotValid:
                        return true;   //Ошибка при проверке подписи ПГУ
                    case SignStatus.IncorrectSign:
                        return true;   //Подпись некорректна
                    case SignStatus.BlocksIsIncorrect:
                        return true;   //Блоки подписи некорректны
                    case SignStatus.ErrorRetrievingCertificate:
                        return true;   //Ошибка получения сертификата
                    case SignStatus.WithoutSignDocuments:
                        return true;   //В пакете нет подписанных документов
                    case SignStatus.PackageMismatch:
                        return true;   //В пакете нет заявления
                    case SignStatus.NotMatchingKeyPairs:
                        return true;   //Есть подписи, которые распознаны неверно
                    case SignStatus.SignDocumentsNotMatchFormPgu:
                        return true;    //Документы в пакете не соответствуют документам загруженным на форму ПГУ
                    case SignStatus.SignPackageNotCompare:
                        return true;  //Сравнение пакета не выполнено
                    case SignStatus.DataToVerifyNotMatchFormPgu:
                        return true;
                    case SignStatus.SignMethodUnknown:
                        return true;     //Статус неизвестен
                    case SignStatus.CheckStatusWorkerUnknown:
                        return true;   //Сравнение документов в пакете с документами c формы ПГУ не выполнено
                    case SignStatus.VerificationInProgress:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Видимость содержимого страницы
        /// </summary>
        public bool IsContentVisile
        {
            // Hides the page content for the six invalid-signature statuses and
            // VerificationInProgress; Ok, the failure statuses and any unlisted status leave it
            // visible.
            get
            {
                switch (VerificationStatus)
                {
                    case SignStatus.NotValidSign:
                        return false;
                    case SignStatus.CheckPkcsStatus:
                        return false;
                    case SignStatus.CheckChainStatus:
                        return false;
                    case SignStatus.CheckRevocationStatus:
                        return false;
                    case SignStatus.CheckCertificateStatus:
                        return false;
                    case SignStatus.CheckTimeStampStatus:
                        return false;
                    case SignStatus.VerificationInProgress:
                        return false;
                    default:
                        return true;
                }
            }
        }


        /// <summary>
        /// Статус проверки существующей ЭЦП. Продлён/Истёк.
        /// </summary>
        public string SignSertificateStatus
        {
            get
            {
                return _signSertificateStatus;
            }
            set
            {
                _signSertificateStatus = value;
                RaisePropertyChanged(() => SignSertificateStatus);
            }
        }

        /// <summary>
        /// Набор свойств Issuer подписи сертификата.
        /// </summary>
        public string Issuer
        {
            get
            {
                return _issuer;
            }
            set
            {
                _issuer = value;
                RaisePropertyChanged(() => Issuer);
            }
        }

        /// <summary>
        /// Набор свойств Subject подписи сертификата
        /// </summary>
        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
                RaisePropertyChanged(() => Subject);
            }
        }

        /// <summary>
        /// Результат валидации.
        /// </summary>
        public string SignStatusText
        {
            get
            {
                return _signStatusText;
            }
            set
            {
                _signStatusText = value;
                RaisePropertyChanged(() => SignStatusText);
            }
        }

        /// <summary>
        /// Серийный номер сертификата.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _serial;
            }
            set
            {
                _serial = value;
                RaisePropertyChanged(() => SerialNumber);
            }
        }

        /// <summary>
        /// Срок действия ЭЦП.
        /// </summary>
        public string SignPeriod
        {
            get
            {
                return _signPeriod;
            }
            set
            {
                _signPeriod = value;
                RaisePropertyChanged(() => SignPeriod);
            }
        }

        /// <summary>
        /// Дата проверки
        /// </summary>
        public string VerificationDate
        {
            get
            {
                return _verificationDate;
            }
            set
            {
                _verificationDate = value;
                RaisePropertyChanged(() => VerificationDate);
            }
        }
        #endregion

        #region Методы.
        /// <summary>
        /// Обработка активации вью модели.
        /// </summary>
        public override void Activated()
        {
            // Base activation runs first, then the metric is reported, then loading starts.
            base.Activated();
            ReportMetricaEvent(MetrikaEvents.SignatureDetailsViewModelActivated);

            // LoadSignDoc is async void, so Activated returns as soon as the request is awaited
            // and the properties fill in later; an exception thrown inside it cannot be caught
            // here.
            LoadSignDoc();

        }

        /// <summary>
        /// Получает информацию о подписях заказа
        /// </summary>
        public async void LoadSignDoc()
        {
            // Marks the page as loading; DataLoaded at the end of the method clears this after
            // either branch.
            IsDataLoaded = false;

            // Uses the id and link stored by Init; if Init was never called they are 0 and null.
            var task = await Mvx.Resolve<IOrderContentProvider>().GetSignDocuments(_orderId, _link);

            // A null response or a response with null Data both go to the error branch below.
            if (task?.Data != null)
            {
                // Formats the report time as day.month.year followed by 24-hour
                // hours:minutes:seconds, using the current culture for everything except the
                // pattern itself.
                VerificationDate = string.Format("{0:dd.MM.yyyy HH:mm:ss}", task.Data.ReportDate);

                // A null ResultText leaves the previous SignStatusText in place instead of
                // clearing it.
                if (task?.Data?.ResultText != null)
                {
                    SignStatusText = task.Data.ResultText;
                }

                // Setting the status here refreshes the status texts, description flag and content
                // visibility in one step.
                VerificationStatus = task.Data.SignStatus;

                // A null serial keeps the previous SerialNumber value.
                if (task.Data.Data.Serial != null)
                {
                    SerialNumber = task.Data.Data.Serial;
                }
                // Builds the period as "с <NotBefore> по <NotAfter>" with dates only; the time of
                // day is dropped from the text but still used in the check below.
                SignPeriod = string.Format("с {0:dd.MM.yyyy} по {1:dd.MM.yyyy}", task.Data.Data.NotBefore, task.Data.Data.NotAfter);

                // Both ends are inclusive and compared with the device's local clock, so a
                // certificate is shown as valid up to and including the exact NotAfter moment.
                if (DateTime.Now >= task.Data.Data.NotBefore && DateTime.Now <= task.Data.Data.NotAfter)
                {
                    SignSertificateStatus = StringResources.OrderDetailsSignDocuments_Valid;
                }
                else
                {
                    SignSertificateStatus = StringResources.OrderDetailsSignDocuments_NotValid;
                }
                // The Subject distinguished name is reduced to its values: it is split on commas,
                // empty pieces are dropped, and each piece is trimmed and split on "=". For
                // "CN=Test, O=Org" the pieces "CN=Test" and "O=Org" give "Test" and "Org", joined
                // as "Test, Org". A piece without "=" is kept whole, and only the text between the
                // first and second "=" is kept, so "A=b=c" yields "b". A comma inside a value
                // splits it into two pieces.
                if (task.Data.Data?.Subject?.HasValue() == true)
                {
                    Subject = string.Join(", ", task.Data.Data.Subject.Split(new string[] { ","}, StringSplitOptions.RemoveEmptyEntries).Select(x =>
                    {
                        if (x.HasValue())
                        {
                            var parts = x.Trim().Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);

                            if(parts.Length > 1)
                            {
                                return parts[1];
                            }

                            return parts[0];
                        }

                        // Pieces for which HasValue is false become empty strings and still appear
                        // in the join, leaving an extra ", " in the result.
                        return string.Empty;
                    }));
                }
                // Issuer gets the same reduction as Subject: comma-split, then the value after the
                // first "=" of each trimmed piece.
                if (task.Data.Data?.Issuer.HasValue() == true)
                {
                    Issuer = string.Join(", ", task.Data.Data.Issuer.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(x =>
                    {
                        if (x.HasValue())
                        {
                            var parts = x.Trim().Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);

                            if (parts.Length > 1)
                            {
                                return parts[1];
                            }

                            return parts[0];
                        }

                        return string.Empty;
                    }));
                }
            }
            else 	// Сервер не ответил, или вернул пусой ответ
            {
                // Hands the failed response to CheckServiceResponse with Activated as the callback
                // and a user-facing message, so a retry repeats the metric report and the whole
                // load.
                this.CheckServiceResponse(task, this.Activated, "Информация о подписи временно недоступна");
            }

            // Runs after both branches so the page leaves the loading state even when the server
            // gave no data.
            DataLoaded();
        }

        /// <summary>
        /// Метод-инициализация страницы.
        /// </summary>
        /// <param name="id">Идентификатор заказа.</param>
        /// <param name="link">Ссылка на заказ на сервере.</param>
        public void Init(int id, string link)
        {
            // The int id is widened to the long field; no range or link check is made.
            _orderId = id;
            _link = link;
        }
        #endregion
    }
}
