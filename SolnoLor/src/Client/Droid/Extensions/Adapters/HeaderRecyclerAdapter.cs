using System;
using Android.Support.V7.Widget;
using Android.Views;

namespace SolnoLor.Client.Droid.Extensions.Adapters
{
	/// <summary> Добавляет интерфейс с возможностью добавить хэдэр к записям в списке </summary>
	public abstract class HeaderRecyclerAdapter : RecyclerView.Adapter
	{
		/// <summary> Значение типа отображения для пустого элемента </summary>
		public const int EMPTY_ITEM_VIEW_TYPE = -666;

		/// <summary> Значение типа отображения для хэдэра элемента </summary>
		public const int HEADER_ITEM_VIEW_TYPE = int.MaxValue;

		/// <summary> На сколько элементов больше в адаптере, в связи с добавлением хэдера </summary>
		protected const int SIZE_DIFF = 1;

		/// <summary> Возвращает тип элемента по позиции </summary>
		protected abstract int GetMainItemType(int position);

		/// <summary> Заполнение пустого VH. </summary>
		protected abstract void OnBindEmptyViewHolder (RecyclerView.ViewHolder holder);

		/// <summary> Заполнение основнго VH. </summary>
		protected abstract void OnBindMainViewHolder (RecyclerView.ViewHolder holder, int position);

		/// <summary> Заполнениt хэдэра. </summary>
		protected abstract void OnBindHeaderViewHolder (RecyclerView.ViewHolder holder);

		/// <summary> Создаем пустой VH. </summary>
		protected abstract RecyclerView.ViewHolder OnCreateEmptyViewHolder (ViewGroup parent);

		/// <summary> Создание основного VH. </summary>
		protected abstract RecyclerView.ViewHolder OnCreateMainViewHolder (ViewGroup parent, int viewType);

		/// <summary> Создание VH хэдэра </summary>
		/// <param name="parent">Родительский ViewGroup.</param>
		protected abstract RecyclerView.ViewHolder OnCreateHeaderViewHolder (ViewGroup parent);

		/// <summary> Добавить хэдер или нет </summary>
		public bool EnableHeader { get; set; }

		/// <summary> Метод, который используется для того, чтобы установить тип отображения элемента </summary>
		public override int GetItemViewType (int position)
		{
			// With EnableHeader, position 0 is the header; every other position is shifted down by
			// one before the subclass sees it.
			return EnableHeader && position == 0 ? HEADER_ITEM_VIEW_TYPE : GetMainItemType (EnableHeader ? position - 1 : position);
		}

		public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position)
		{
			// Dispatch uses the holder's view type, not the position, so empty holders are
			// recognised whatever their place.
			if (holder != null)
				if (holder.ItemViewType == HEADER_ITEM_VIEW_TYPE)
					OnBindHeaderViewHolder (holder);
				else if (holder.ItemViewType == EMPTY_ITEM_VIEW_TYPE)
					OnBindEmptyViewHolder (holder);
				else
					OnBindMainViewHolder (holder, EnableHeader ? position - 1 : position);
		}

		/// <summary>Called when [create view holder].</summary>
		/// <param name="parent">The parent.</param>
		/// <param name="viewType">Type of the view.</param>
		/// <returns> Созданный ViewHolder </returns>
		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			if (viewType == HEADER_ITEM_VIEW_TYPE)
				return OnCreateHeaderViewHolder(parent);

			if (viewType == EMPTY_ITEM_VIEW_TYPE)
				return OnCreateEmptyViewHolder(parent);

			// Subclass view types must avoid HEADER_ITEM_VIEW_TYPE and EMPTY_ITEM_VIEW_TYPE, which
			// are caught earlier.
			return OnCreateMainViewHolder(parent, viewType);
		}
	}
}
