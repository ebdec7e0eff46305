/*
 * Presents a FineDocument for display. It passes most fields through to the entity and builds a
 * label (TypeName) and one-line summaries (Number, Info) whose format depends on the document type
 * and on the isGibddFine flag given at construction.
 */
using SolnoLor.Common.ViewModels.Entities.Base;
using SolnoLor.Entities.Extensions;
using SolnoLor.Entities.Informers;

namespace SolnoLor.Common.ViewModels.Entities.Informers
{
    public class InformerDocumentDecor : BaseDecoratedEntity<FineDocument>
    {
        private bool _isGibddFine;
        /// <summary>
        /// Sets Entity directly rather than through a base constructor. isGibddFine defaults to
        /// false, which is how StateDutyGroupDecor and TaxGroupDecor call it, so for them TypeName
        /// always comes from the entity and Info never adds a plate.
        /// </summary>
        public InformerDocumentDecor(FineDocument entity, bool isGibddFine = false)
        {
            Entity = entity;
            _isGibddFine = isGibddFine;
        }

        public string TypeName
        {
            // The resource label replaces the entity's own type name only when both conditions
            // hold: the flag is set and the type is CarRegCertificate.
            get { return (!_isGibddFine || Type != FineDocumentType.CarRegCertificate) ? Entity.TypeName : StringResources.GosAndStsNumber; }
        }

        public string Number
        {
            get
            {
                // Unlike Info, this ignores the flag and the type: any document with a plate gets
                // it prepended, e.g. plate X, series AB, number 12 gives "X, AB 12". Without a
                // plate, an empty Series still leaves a leading space.
                if (!Entity.NumberPlate.HasValue())
                {
                    return Entity.Series + " " + Entity.Number;
                }
                else
                {
                    return Entity.NumberPlate + ", " + Entity.Series + " " + Entity.Number;
                }
            }
        }
            
        public FineDocumentType Type
        {
            get { return Entity.Type; }
            set { Entity.Type = value; }
        }

        public string Series
        {
            get { return Entity.Series; }
            set { Entity.Series = value; }
        }

        public string Inn
        {
            get { return Entity.Inn; }
            set { Entity.Inn = value; }
        }

        public string Kpp
        {
            get { return Entity.Kpp; }
            set { Entity.Kpp = value; }
        }

        public string NumberPlate
        {
            get { return Entity.NumberPlate; }
            set { Entity.NumberPlate = value; }
        }

        public string CarName
        {
            get { return Entity.CarName; }
            set { Entity.CarName = value; }
        }

        public DocumentKid Kid
        {
            get { return Entity.Kid; }
            set { Entity.Kid = value; }
        }

        public string Info
        {
            get
            {
                // Types fall into four formats: series and number, number only, INN and KPP read
                // through this class's wrappers, and an empty string for any type not listed.
                switch (Entity.Type)
                {
                    case FineDocumentType.RfPassport:
                    case FineDocumentType.ForeignPassport:
                    case FineDocumentType.BirthSertificate:
                    case FineDocumentType.DriverLicense:
                    case FineDocumentType.ImmigrationCard:
                    case FineDocumentType.DocumentOfForeignCitizen:
                        return $"{Entity.Series} {Entity.Number}";
                    case FineDocumentType.CarRegCertificate:
                        {
                            return !_isGibddFine ? $"{Entity.Series} {Entity.Number}" : $"{Entity.NumberPlate}, {Entity.Series} {Entity.Number}";
                        }
                    case FineDocumentType.HighwayDeviceCode:
                    case FineDocumentType.Snils:
                    case FineDocumentType.InnFl:
                    case FineDocumentType.OtherDocument:
                        return Entity.Number;
                    case FineDocumentType.InnKppUl:
                        return $"{Inn} {Kpp}";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
