using System;

using SolnoLor.Common.ViewModels.Entities;
using SolnoLor.Common.ViewModels.CustomServices;

namespace SolnoLor.Common.ViewModels.Informers
{
	/// <summary>
	/// Информационный класс события обновления состояния информера
	/// </summary>
    public class InformerStatusEventArgs : EventArgs
	{
		/// <summary>
		/// Тип информера
		/// </summary>
		public DebtType InformerType
		{
			// Identifies which debt informer the Status update applies to.
			get;
			set;
		}

        /// <summary>
        /// Статус
        /// </summary>
        public ServiceInformerStatus Status { get; set; }
	}
}
