/*
 * Generic contract pairing each operation on one entity table, except Count, with an async twin.
 * BaseEntityRepository catches every exception and returns a fallback instead: nothing for writes,
 * an empty list for lists, a new TEntity for single lookups, zero for Count and null from
 * SelectFirstByExp.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SolnoLor.Data.Repository
{
    public interface IBaseEntityRepository<TEntity>
	{
		void InsertEntity(TEntity entity);
		Task InsertEntityAsync(TEntity entity);

		void InsertEntities(IEnumerable<TEntity> entities);
		Task InsertEntitiesAsync(IEnumerable<TEntity> entities);

		void InsertOrReplaceEntity(TEntity entity);
		Task InsertOrReplaceEntityAsync(TEntity entity);

		void InsertOrReplaceEntities(IEnumerable<TEntity> entities);
		Task InsertOrReplaceEntitiesAsync(IEnumerable<TEntity> entities);

		void UpdateEntity(TEntity entity);
		Task UpdateEntityAsync(TEntity entity);

		void DeleteEntity(TEntity entity);
		Task DeleteEntityAsync(TEntity entity);

		void DeleteAllEntities();
		Task DeleteAllEntitiesAsync();

		int Count();

		/// <summary>
		/// Variants without Lazy also load related children through the extensions library; Lazy
		/// variants read only the row.
		/// </summary>
		TEntity SelectEntityById(object pk);
		Task<TEntity> SelectEntityByIdAsync(object pk);

		TEntity SelectEntityByIdLazy(object pk);
		Task<TEntity> SelectEntityByIdLazyAsync(object pk);

		TEntity SelectFirstByExp(Expression<Func<TEntity, bool>> exp);
		Task<TEntity> SelectFirstByExpAsync(Expression<Func<TEntity, bool>> exp);

		/// <summary>
		/// Built on Find rather than Get; in SQLite.Net, Find returns null for a missing key where
		/// Get throws, so a missing key gives null here but a new TEntity from SelectEntityById.
		/// </summary>
		TEntity SelectFirstById(object pk);
		Task<TEntity> SelectFirstByIdAsync(object pk);

		List<TEntity> SelectAllEntities();
		Task<List<TEntity>> SelectAllEntitiesAsync();

		List<TEntity> SelectEntitiesByExp(Expression<Func<TEntity, bool>> exp);
		Task<List<TEntity>> SelectEntitiesByExpAsync(Expression<Func<TEntity, bool>> exp);

		List<TEntity> SelectAllEntitiesLazy();
		Task<List<TEntity>> SelectAllEntitiesLazyAsync();

		List<TEntity> SelectEntitiesLazyByExp(Expression<Func<TEntity, bool>> exp);
		Task<List<TEntity>> SelectEntitiesLazyByExpAsync(Expression<Func<TEntity, bool>> exp);

		/// <summary>
		/// The text goes to the connection as SQL unchanged, and result columns map onto TEntity
		/// properties.
		/// </summary>
		List<TEntity> SelectEntitiesByQuery(string query);
		Task<List<TEntity>> SelectEntitiesByQueryAsync(string query);
	}
}
