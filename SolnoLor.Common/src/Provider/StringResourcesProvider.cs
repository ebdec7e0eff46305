/*
 * Indexer access to the StringResources ResourceManager, looking up strings by key for the current
 * UI culture and returning null for a missing key.
 */
using System.Resources;

namespace SolnoLor.Common.Provider
{
	public class StringResourcesProvider
	{
		private readonly ResourceManager _resourceManager;

		public StringResourcesProvider()
		{
			_resourceManager = StringResources.ResourceManager;
		}

		public string this[string index] => _resourceManager.GetString(index);
	}
}
