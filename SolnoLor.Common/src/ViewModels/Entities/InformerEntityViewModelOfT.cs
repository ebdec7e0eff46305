/*
 * Generic layer over InformerEntityViewModel that adds a typed Response, which anyone can read but
 * only subclasses assign, plus an abstract SetResponse hook.
 */
namespace SolnoLor.Common.ViewModels.Entities
{
	public abstract class InformerEntityViewModel<TResponseType> : InformerEntityViewModel
	{
		protected InformerEntityViewModel()
		{
		}

		protected InformerEntityViewModel(InformersDataProvider informersDataProvider) : base(informersDataProvider)
		{
		}

		public abstract TResponseType Response { get; protected set; }

		public abstract void SetResponse(TResponseType response);
	}
}
