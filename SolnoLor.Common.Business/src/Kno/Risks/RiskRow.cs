/*
 * Row for one risk item showing its name, risk class and a status colour derived from the risk
 * code.
 */
using MvvmCross.Platform.UI;
using SolnoLor.Common.Business.ViewModels.Kno.Base;
using SolnoLor.Entities.KNO;
using System;

namespace SolnoLor.Common.Business.ViewModels.Kno.Risks
{
    public class RiskRow : RowItem
    {
        public KnoRiskItem RiskItem { get; }
        public MvxColor StatusColor { get; }
        public string RiskClass { get; }
        public string RiskClassTitle { get; }

        public RiskRow(KnoRiskItem item)
        {
            Data = item;
            // RiskItem must be assigned before GetRiskColor, which reads it.
            RiskItem = item;
            StatusColor = GetRiskColor();
            Title = item.RiskName;
            RiskClass = item.RiskClass;
            RiskClassTitle = StringResources_Business.KNO_RiskDetail_ObjRiskClass_Title;
        }

        /// <summary>
        /// Class1–3 map to red, Class4–5 to orange and Class6 to green. Any other code throws
        /// ArgumentOutOfRangeException from the constructor.
        /// </summary>
        private MvxColor GetRiskColor()
        {
            switch (RiskItem.RiskCode)
            {
                case RiskCode.Class1:
                case RiskCode.Class2:
                case RiskCode.Class3:
                    return Colors.Red;
                case RiskCode.Class4:
                case RiskCode.Class5:
                    return Colors.Orange;
                case RiskCode.Class6:
                    return Colors.Green;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
