namespace SolnoLor.Common.ViewModels.Entities
{
	/// <summary>
	/// Typed variant that pairs an informer with the response it was filled from.
	/// </summary>
	public abstract class InformerEntityViewModel<TResponseType> : InformerEntityViewModel
	{
		public abstract TResponseType Response { get; protected set; }

		public abstract void SetResponse(TResponseType response);
	}
}
