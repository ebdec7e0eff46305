using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SolnoLor.Data.Context;

using SQLiteNetExtensions.Extensions;
using System.Linq;
using System.Threading.Tasks;
using SQLiteNetExtensionsAsync.Extensions;

namespace SolnoLor.Data.Repository
{
    /// <summary>
    /// Base Repository Implementation class for common DB operations.
    /// </summary>
    /// <typeparam name="TEntity">Entity type</typeparam>
    public class BaseEntityRepository<TEntity> : IBaseEntityRepository<TEntity> where TEntity : class, new()
	{
		/// <summary>
		/// Every call goes through this shared context, so all repositories built on the same
		/// context share one SQLite connection.
		/// </summary>
		private readonly IDbContext _context;
		/// <summary>
		/// Created for every instance; no member shown here locks on it.
		/// </summary>
		private readonly object _locker = new object();

		/// <summary>
		///     Initializes a new instance of the <see cref="BaseEntityRepository{T}" /> class.
		/// </summary>
		/// <param name="context">The unit of work for the repository.</param>
		public BaseEntityRepository(IDbContext context)
		{
			_context = context;
		}

		/// <summary>
		/// Gets or sets the platform specific implementation of sqlite
		/// </summary>
		protected SQLite.Net.Interop.ISQLitePlatform Platform
		{
			// Nothing in this class sets or reads this, so derived classes own its value.
			get;
			set;
		}

		/// <summary>
		/// Inserts entity into specific model entity table.
		/// </summary>
		/// <param name="entity">The entity that will be inserted into model specific table.</param>
		public void InsertEntity(TEntity entity)
		{
			try
			{
				// Writes the entity and its related children; any failure is swallowed, so callers
				// get no signal that nothing was stored.
				_context.Connection.InsertWithChildren(entity);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Like the blocking form, errors are caught here, so the returned task completes normally
		/// even when the insert fails.
		/// </summary>
		public async Task InsertEntityAsync(TEntity entity)
		{
			try
			{
				await _context.AsyncConnection.InsertWithChildrenAsync(entity);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Inserts entity collection into specific model entity table.
		/// </summary>
		/// <param name="entities">Entity list that will be inserted into model specific table.</param>
		public void InsertEntities(IEnumerable<TEntity> entities)
		{
			try
			{
				// Errors are swallowed, so part of the collection may already be written when a
				// later item fails.
				_context.Connection.InsertAllWithChildren(entities);
			}
			catch (Exception)
			{
			}
		}

		public async Task InsertEntitiesAsync(IEnumerable<TEntity> entities)
		{
			try
			{
				await _context.AsyncConnection.InsertAllWithChildrenAsync(entities);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Inserts entity into specific model entity table.
		/// </summary>
		/// <param name="entity">The entity that will be inserted into model specific table.</param>
		public void InsertOrReplaceEntity(TEntity entity)
		{
			try
			{
				// An existing row with the same primary key is replaced together with its children
				// rather than raising a conflict.
				_context.Connection.InsertOrReplaceWithChildren(entity);
			}
			catch (Exception)
			{
			}
		}

		public async Task InsertOrReplaceEntityAsync(TEntity entity)
		{
			try
			{
				await _context.AsyncConnection.InsertOrReplaceWithChildrenAsync(entity);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Inserts entity collection into specific model entity table.
		/// </summary>
		/// <param name="entities">Entity list that will be inserted into model specific table.</param>
		public void InsertOrReplaceEntities(IEnumerable<TEntity> entities)
		{
			try
			{
				_context.Connection.InsertOrReplaceAllWithChildren(entities);
			}
			catch (Exception)
			{
			}
		}

		public async Task InsertOrReplaceEntitiesAsync(IEnumerable<TEntity> entities)
		{
			try
			{
				await _context.AsyncConnection.InsertOrReplaceAllWithChildrenAsync(entities);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Updates entity into specific model entity table.
		/// </summary>
		/// <param name="entity">The entity that will be updated in model specific table.</param>
		public void UpdateEntity(TEntity entity)
		{
			try
			{
				_context.Connection.UpdateWithChildren(entity);
			}
			catch (Exception)
			{
			}
		}

		public async Task UpdateEntityAsync(TEntity entity)
		{

			try
			{
				await _context.AsyncConnection.UpdateWithChildrenAsync(entity);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Deletes entity from specific model entity table.
		/// </summary>
		/// <param name="entity">DB entity that represent the model you want to delete in database</param>
		public void DeleteEntity(TEntity entity)
		{
			try
			{
				// Deletes only this entity's row; unlike the insert and update calls, related
				// children are left in place.
				_context.Connection.Delete(entity);
			}
			catch (Exception)
			{
			}
		}

		public async Task DeleteEntityAsync(TEntity entity)
		{
			try
			{
				await _context.AsyncConnection.DeleteAsync(entity);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Delete all entities from specific model entity table.
		/// </summary>
		public void DeleteAllEntities()
		{
			try
			{
				// Empties the whole table for TEntity; errors such as a missing table are
				// swallowed.
				_context.Connection.DeleteAll<TEntity>();
			}
			catch (Exception)
			{
			}
		}

		public async Task DeleteAllEntitiesAsync()
		{
			try
			{
				await _context.AsyncConnection.DeleteAllAsync<TEntity>();
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Selects entity by primary key lazy loading children.
		/// Instead to virtual keyword children is null.
		/// </summary>
		/// <param name="pk">Primary key of the entity you want to retrieve in database.</param>
		/// <returns>DB entity identified by primary key.</returns>
		public TEntity SelectEntityByIdLazy(object pk)
		{
			try
			{
				// Get throws when no row matches, so a missing key ends up returning a blank new
				// TEntity instead of null.
				return _context.Connection.Get<TEntity>(pk);
			}
			catch (Exception)
			{
			}
			// Callers cannot tell a missing row from a failure or from a real row; both return a
			// default-constructed entity.
			return new TEntity();
		}

		public async Task<TEntity> SelectEntityByIdLazyAsync(object pk)
		{
			try
			{
				return await _context.AsyncConnection.GetAsync<TEntity>(pk);
			}
			catch (Exception) { }
			return new TEntity();
		}

		/// <summary>
		/// Counts all entities count in specific model entity table.
		/// </summary>
		public int Count()
		{
			try
			{
				return _context.Connection.Table<TEntity>().Count();
			}
			catch (Exception)
			{
			}
			// Zero is returned both for an empty table and when the query fails.
			return 0;
		}

		/// <summary>
		/// Selects first DB entity from specific model entity table by expression.
		/// </summary>
		/// <param name="exp"><see cref="Expression"/> for searching in database.</param>
		/// <returns>DB entity identified by expression.</returns>
		public TEntity SelectFirstByExp(Expression<Func<TEntity, bool>> exp)
		{
			try
			{
				// Find returns null when nothing matches, and the fallback below is also null, so
				// null covers no match and errors alike.
				return _context.Connection.Find<TEntity>(exp);
			}
			catch (Exception)
			{
			}
			return null;
		}

		public async Task<TEntity> SelectFirstByExpAsync(Expression<Func<TEntity, bool>> exp)
		{
			try
			{
				return await _context.AsyncConnection.FindAsync<TEntity>(exp);
			}
			catch (Exception) { }
			// Unlike the blocking form, a failure here yields a new TEntity instead of null, while
			// no match still yields null.
			return new TEntity();
		}

		/// <summary>
		/// Selects first DB entity from specific model entity table by primary key.
		/// </summary>
		/// <param name="pk">Object that contains primary key.</param>
		/// <returns>DB entity identified by primary key.</returns>
		public TEntity SelectFirstById(object pk)
		{

			try
			{
				// FindWithChildren yields null when the key is absent, so null means not found and
				// a blank entity means an error.
				return _context.Connection.FindWithChildren<TEntity>(pk);
			}
			catch (Exception)
			{
			}
			return new TEntity();
		}

		public async Task<TEntity> SelectFirstByIdAsync(object pk)
		{

			try
			{
				return await _context.AsyncConnection.FindWithChildrenAsync<TEntity>(pk);
			}
			catch (Exception) { }
			return new TEntity();
		}

		/// <summary>
		/// Selects first DB entity from specific model entity table by primary key.
		/// </summary>
		/// <param name="pk">Object that contains primary key.</param>
		/// <returns>DB entity identified by primary key.</returns>
		public TEntity SelectEntityById(object pk)
		{

			try
			{
				// GetWithChildren throws when the key is absent, so not found and failure both
				// return a blank entity.
				return _context.Connection.GetWithChildren<TEntity>(pk);
			}
			catch (Exception)
			{
			}
			return new TEntity();
		}

		public async Task<TEntity> SelectEntityByIdAsync(object pk)
		{

			try
			{
				return await _context.AsyncConnection.GetWithChildrenAsync<TEntity>(pk);
			}
			catch (Exception) { }
			return new TEntity();
		}

		/// <summary>
		/// Selects all DB entities from specific model entity table.
		/// </summary>
		/// <returns>DB entity collection from specific model entity table.</returns>
		public List<TEntity> SelectAllEntities()
		{
			try
			{
				// Loads every row with its children; an error gives an empty list, the same as an
				// empty table.
				return _context.Connection.GetAllWithChildren<TEntity>();
			}
			catch (Exception)
			{
			}
			return new List<TEntity>();
		}

		public async Task<List<TEntity>> SelectAllEntitiesAsync()
		{
			try
			{
				return await _context.AsyncConnection.GetAllWithChildrenAsync<TEntity>();
			}
			catch (Exception) { }
			return new List<TEntity>();
		}

		/// <summary>
		/// Selects all DB entities that satisfy expression.
		/// </summary>
		/// <param name="exp">Expression object.</param>
		/// <returns>DB entity collection from specific model entity table.</returns>
		public List<TEntity> SelectEntitiesByExp(Expression<Func<TEntity, bool>> exp)
		{
			try
			{
				return _context.Connection.GetAllWithChildren(exp);
			}
			catch (Exception)
			{
			}
			return new List<TEntity>();
		}

		public async Task<List<TEntity>> SelectEntitiesByExpAsync(Expression<Func<TEntity, bool>> exp)
		{
			try
			{
				return await _context.AsyncConnection.GetAllWithChildrenAsync(exp);
			}
			catch (Exception) { }
			return new List<TEntity>();
		}

		/// <summary>
		/// Selects all DB entities from specific model entity table lazy loading children.
		/// </summary>
		/// <returns>DB entity collection from specific model entity table.</returns>
		public List<TEntity> SelectAllEntitiesLazy()
		{
			try
			{
				// Only the table's own columns are read; child relations stay unset.
				return _context.Connection.Table<TEntity>().ToList();
			}
			catch (Exception)
			{
			}
			return new List<TEntity>();
		}

		public async Task<List<TEntity>> SelectAllEntitiesLazyAsync()
		{
			try
			{
				return await _context.AsyncConnection.Table<TEntity>().ToListAsync();
			}
			catch (Exception) { }
			return new List<TEntity>();
		}

		/// <summary>
		/// Selects all DB entities that satisfy expression and lazy loading children.
		/// </summary>
		/// <param name="exp">Expression object.</param>
		/// <returns>DB entity collection from specific model entity table.</returns>
		public List<TEntity> SelectEntitiesLazyByExp(Expression<Func<TEntity, bool>> exp)
		{
			try
			{
				return _context.Connection.Table<TEntity>().Where(exp).ToList();
			}
			catch (Exception)
			{
			}
			return new List<TEntity>();
		}

		public async Task<List<TEntity>> SelectEntitiesLazyByExpAsync(Expression<Func<TEntity, bool>> exp)
		{
			try
			{
				return await _context.AsyncConnection.Table<TEntity>().Where(exp).ToListAsync();
			}
			catch (Exception) { }
			return new List<TEntity>();
		}

		/// <summary>
		///     Select all items that satisfy query object.
		/// </summary>
		/// <param name="query">Query that will be executed on DB.</param>
		/// <returns>DB entity collection from specific model entity table.</returns>
		public List<TEntity> SelectEntitiesByQuery(string query)
		{
			try
			{
				// The query text is passed to SQLite as is, with no parameters, so it must select
				// columns mapping onto TEntity.
				return _context.Connection.Query<TEntity>(query);
			}
			catch (Exception)
			{
			}
			return new List<TEntity>();
		}

		public async Task<List<TEntity>> SelectEntitiesByQueryAsync(string query)
		{
			try
			{
				return await _context.AsyncConnection.QueryAsync<TEntity>(query);
			}
			catch (Exception) { }
			return new List<TEntity>();
		}
	}
}
