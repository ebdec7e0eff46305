/*
 * Keeps shared objects in memory in two stores, one entry per static type and one per string key.
 * Every member except Contains takes the single lock. SetObjectIfRequiredType unwraps known
 * service response types and stores each Data under its own type, so GetObject<Documents> and
 * similar calls can read it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoLor.Common.Services;
using SolnoLor.Entities;
using SolnoLor.Entities.Base;
using SolnoLor.Entities.Profile;

namespace SolnoLor.Common.Implementation
{
	public class CommonObjectsService : ICommonObjectsService
	{
		/// <summary>
		/// Keyed by the compile-time T at the call site, so SetObject&lt;Base&gt;(derived) is found
		/// only by GetObject&lt;Base&gt;.
		/// </summary>
		private readonly Dictionary<Type, object> _objects;
		private readonly Dictionary<string, object> _keydObjects;
		private readonly object _lock = new object();

		public CommonObjectsService()
		{
			_objects = new Dictionary<Type, object>();
			_keydObjects = new Dictionary<string, object>();
		}

		public T GetObjectByKey<T>(string key)
		{
			lock (_lock)
			{
				// A missing key gives default(T); an entry of an incompatible type throws
				// InvalidCastException on the cast.
				return _keydObjects.TryGetValue(key, out var o) ? (T) o : default;	
			}
		}

		public void SetObjectWithKey<T>(string key, T val)
		{
			lock (_lock)
			{
				if (_keydObjects.ContainsKey(key))
				{
					_keydObjects[key] = val;
				}
				else
				{
					_keydObjects.Add(key, val);
				}
			}
		}

		public void ClearValueByKey<T>(string key)
		{
			lock (_lock)
			{
				// Keeps the key present with default(T) rather than removing it; a key never set
				// is not added.
				if (_keydObjects.ContainsKey(key))
					_keydObjects[key] = default(T);
			}
		}

		public T GetObject<T>() where T : class
		{
			lock (_lock)
			{
				return _objects.ContainsKey(typeof(T)) ? (T) _objects[typeof(T)] : null;	
			}
		}
		
		public void SetObject<T>(T value)
		{
			lock (_lock)
			{
				if (_objects.ContainsKey(typeof(T)))
				{
					_objects[typeof(T)] = value;
				}
				else
				{
					_objects.Add(typeof(T), value);	
				}	
			}
		}

		public bool Contains<T>()
		{
			return _objects.ContainsKey(typeof (T));
		}

		public void Remove<T>()
		{
			lock (_lock)
			{
				if (_objects.ContainsKey(typeof(T)))
				{
					_objects.Remove(typeof(T));	
				}
			}
		}

		public void Clear()
		{
			lock (_lock)
			{
				// Only the type store is emptied; values set with SetObjectWithKey remain.
				if (_objects != null && _objects.Any())
				{
					_objects.Clear();
				}
			}
		}

		public virtual void SetObjectIfRequiredType<T>(T value)
		{
			// Independent ifs match on the runtime value, not on T; e.g. a
			// BaseServiceResponse<Documents> stores its Data under Documents. A null Data is
			// stored as null, replacing any earlier entry. Being virtual, a subclass may extend
			// the recognized set.
			if (value is BaseServiceResponse<PersonalData> personalData)
			{
				SetObject(personalData.Data);
			}

			if (value is BaseServiceResponse<PersonalDataContactsResult> personalDataContactsResult)
			{
				SetObject(personalDataContactsResult.Data);
			}

			if (value is BaseServiceResponse<Documents> documents)
			{
				SetObject(documents.Data);
			}

			if (value is BaseServiceResponse<Entities.Profile.Vehicles> vehicles)
			{
				SetObject(vehicles.Data);
			}

			if (value is BaseServiceResponse<Addresses> addresses)
			{
				SetObject(addresses.Data);
			}

			if (value is BaseServiceResponse<PaymentInstrumentsResponse> paymentInstruments)
			{
				SetObject(paymentInstruments.Data);
			}
		}
	}
}
