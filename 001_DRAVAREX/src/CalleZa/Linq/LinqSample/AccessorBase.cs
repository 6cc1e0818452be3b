/*
 * Provides generic create, read, update and delete operations for one LINQ to SQL entity type
 * through a DataContext subclass. Every public method first calls InitDataContext, which replaces
 * the shared m_context with a new TContext, so no change tracking carries over from one call to
 * the next. Entities read by one call are unknown to the context of the next, which is why the
 * update and delete methods attach them before submitting. The optional hasRelationship flag runs
 * Detach first, emptying the entity's association fields so that Attach accepts it. String
 * overloads go through System.Linq.Dynamic.Core, and writes go through the virtual SubmitChanges.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Data.Linq;
using System.Linq.Expressions;
using DynamicQueryable = System.Linq.Dynamic.Core.DynamicQueryableExtensions;
using System.Reflection;

namespace CalleZa.Linq.LinqSample
{
    public class AccessorBase<TEntity,TContext> where TContext:System.Data.Linq.DataContext,new() where TEntity:class,new()
    {
        /// <summary>
        /// Submits with ContinueOnConflict so every conflict is gathered into ChangeConflicts
        /// rather than stopping at the first. On a ChangeConflictException the pending values
        /// overwrite the database values through KeepCurrentValues, and a second submit is made. If
        /// that second submit fails, its exception propagates to the caller.
        /// </summary>
        protected virtual void SubmitChanges(TContext context){
	        try
	        {
	            context.SubmitChanges(ConflictMode.ContinueOnConflict);
	        }
	        catch (ChangeConflictException)
	        {
	            context.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
	            context.SubmitChanges();
	        }
            catch (Exception e)
	        {
	            throw e;
	        }
        }

        public IList<TEntity> Where(string predicate, params object[] values)
        {
            this.InitDataContext();
            return DynamicQueryable.Where<TEntity>(m_context.GetTable<TEntity>(), predicate, values).ToList();
        }
        public IList<TEntity> OrderBy(string ordering, params object[] values)
        {
            this.InitDataContext();
            return DynamicQueryable.OrderBy<TEntity>(m_context.GetTable<TEntity>(), ordering, values).ToList();
        }
        /// <summary>
        /// Returns at most count rows, so Take(5) on a table of 3 rows yields 3, and Take(0) yields
        /// an empty list. No ordering is applied, so which rows come back is left to the database.
        /// </summary>
        public IList<TEntity> Take(int count)
        {
            this.InitDataContext();
            return System.Linq.Queryable.Take<TEntity>(m_context.GetTable<TEntity>(), count).ToList();
        }
        /// <summary>
        /// Unlike the other readers this result is not materialized, so the query runs only when
        /// the caller enumerates it. It keeps a reference to the context created here even after
        /// later calls replace m_context.
        /// </summary>
        public IQueryable Select(string selector, params object[] values)
        {
            this.InitDataContext();
            return DynamicQueryable.Select(m_context.GetTable<TEntity>(), selector, values);
        }
        /// <summary>
        /// Because a Func rather than an Expression is passed, Enumerable.Where binds here. Every
        /// row of the table is read, and the filter then runs in memory.
        /// </summary>
        public IList<TEntity> Where(Func<TEntity, bool> predicate)
        {
            this.InitDataContext();
            return m_context.GetTable<TEntity>().Where(predicate).ToList();
        }
        /// <summary>
        /// Binds to Enumerable like the Func overload of Where, so rows are read and tested in
        /// memory until the first match. Returns null when nothing matches.
        /// </summary>
        public TEntity FirstOrDefault(Func<TEntity, bool> predicate)
        {
            this.InitDataContext();
            return m_context.GetTable<TEntity>().FirstOrDefault(predicate);
        }
        public IList<TEntity> All()
        {
            this.InitDataContext();
            return m_context.GetTable<TEntity>().ToList();
        }

        /// <summary>
        /// Each call inserts and submits in one step, so nothing is left pending in the context
        /// that the next call discards.
        /// </summary>
        public void Add(IList<TEntity> entities)
        {
            this.InitDataContext();
            m_context.GetTable<TEntity>().InsertAllOnSubmit(entities);
            this.SubmitChanges(m_context);
        }
        public void Add(TEntity entity)
        {
            this.InitDataContext();
            m_context.GetTable<TEntity>().InsertOnSubmit(entity);
            this.SubmitChanges(m_context);
        }
        public void Update(TEntity originalEntity, Action<TEntity> update)
        {
            this.Update(originalEntity, update, false);
        }
        /// <summary>
        /// Attach registers the entity as unmodified with the current values as its originals. The
        /// update delegate must run after Attach so that change tracking sees its edits as
        /// modifications; edits made before attaching would not be written.
        /// </summary>
        public void Update(TEntity originalEntity, Action<TEntity> update, bool hasRelationship)
        {
            this.InitDataContext();
            try
            {
                if (hasRelationship)
                {
                    this.Detach(originalEntity);
                }
                m_context.GetTable<TEntity>().Attach(originalEntity);
                update(originalEntity);
                this.SubmitChanges(m_context);
            }
            catch (InvalidCastException e)
            {
                throw e;
            }
            catch (NotSupportedException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public void Update(TEntity changedEntity, bool isModified)
        {
            this.Update(changedEntity, isModified, false);
        }
        /// <summary>
        /// Attach with isModified set to true marks every column as changed. LINQ to SQL accepts
        /// this only when the entity has a version member or no update check on its members.
        /// </summary>
        public void Update(TEntity changedEntity, bool isModified, bool hasRelationship)
        {
            this.InitDataContext();
            try
            {
                if (hasRelationship)
                {
                    this.Detach(changedEntity);
                }
                m_context.GetTable<TEntity>().Attach(changedEntity, isModified);
                this.SubmitChanges(m_context);
            }
            catch (InvalidCastException e)
            {
                throw e;
            }
            catch (NotSupportedException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Both this method and UpdateWithNoCheck call the same overload with isModified true, so
        /// they behave the same way.
        /// </summary>
        public void UpdateWithTimeStamp(TEntity changedEntity)
        {
            Update(changedEntity, true);
        }
        public void UpdateWithNoCheck(TEntity changedEntity)
        {
            Update(changedEntity, true);
        }

        /// <summary>
        /// The original entity provides the values used for the concurrency check, and the changed
        /// entity provides the values that are written.
        /// </summary>
        public void Update(TEntity changedEntity, TEntity originalEntity)
        {
            this.InitDataContext();
            try
            {
                m_context.GetTable<TEntity>().Attach(changedEntity, originalEntity);
                this.SubmitChanges(m_context);
            }
            catch (InvalidCastException e)
            {
                throw e;
            }
            catch (NotSupportedException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Every row is loaded before deletion, and DeleteAllOnSubmit queues one delete per row. On
        /// an empty table the submit has nothing to send.
        /// </summary>
        public void DeleteAll()
        {
            this.InitDataContext();
            IList<TEntity> entities = m_context.GetTable<TEntity>().ToList();
            m_context.GetTable<TEntity>().DeleteAllOnSubmit(entities);
            this.SubmitChanges(m_context);
        }
        /// <summary>
        /// Like Where with a Func, this filters in memory after reading the whole table, then
        /// queues deletes for the matching rows only.
        /// </summary>
        public void Delete(Func<TEntity, bool> predicate)
        {
            this.InitDataContext();
            IList<TEntity> entities = m_context.GetTable<TEntity>().Where(predicate).ToList();
            m_context.GetTable<TEntity>().DeleteAllOnSubmit(entities);
            this.SubmitChanges(m_context);
        }
        public void Delete(string predicate,params object[] values)
        {
            this.InitDataContext();
            IList<TEntity> entities = DynamicQueryable.Where<TEntity>(m_context.GetTable<TEntity>(), predicate, values).ToList();
            m_context.GetTable<TEntity>().DeleteAllOnSubmit(entities);
            this.SubmitChanges(m_context);
        }
        public void Delete(IList<TEntity> entities)
        {
            this.Delete(entities, false);
        }
        /// <summary>
        /// The entities come from an earlier, discarded context, so they are attached as unmodified
        /// before being queued for deletion. Relationship stripping, when requested, runs on each
        /// entity before AttachAll.
        /// </summary>
        public void Delete(IList<TEntity> entities, bool hasRelationship)
        {
            this.InitDataContext();
            try
            {
                if (hasRelationship)
                {
                    foreach(TEntity entity in entities)
                    {
                        this.Detach(entity);
                    }
                }
                m_context.GetTable<TEntity>().AttachAll(entities);
                m_context.GetTable<TEntity>().DeleteAllOnSubmit(entities);
                this.SubmitChanges(m_context);
            }
            catch (InvalidOperationException e)
            {
                throw e;
            }
            catch (NotSupportedException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Delete(TEntity entity)
        {
            this.Delete(entity, false);
        }
        public void Delete(TEntity entity, bool hasRelationship)
        {
            this.InitDataContext();
            try
            {
                if (hasRelationship)
                {
                    this.Detach(entity);
                }
                m_context.GetTable<TEntity>().Attach(entity);
                m_context.GetTable<TEntity>().DeleteOnSubmit(entity);
                this.SubmitChanges(this.m_context);
            }
            catch (InvalidOperationException e)
            {
                throw e;
            }
            catch (NotSupportedException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Needs the new() constraint on TContext. The context is built with whatever its
        /// parameterless constructor sets up.
        /// </summary>
        private TContext CreateContext()
        {
            return new TContext();
        }
        /// <summary>
        /// Replaces the context on every call, so entities tracked by the previous context are no
        /// longer followed by m_context.
        /// </summary>
        private void InitDataContext()
        {
            m_context = this.CreateContext();
        }

        /// <summary>
        /// Scans the non-public instance fields of the entity's runtime type. Fields whose type
        /// name contains EntityRef are set to null, and fields whose type name contains EntitySet
        /// are emptied through their Clear method. This removes links to related objects so that
        /// Attach does not try to bring them along.
        /// </summary>
        private void Detach(TEntity entity)
        {
            FieldInfo[] fis = entity.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (FieldInfo fi in fis)
            {
                if (fi.FieldType.ToString().Contains("EntityRef")) //that is, a entity ref
                {
                    object er = fi.GetValue(entity);
                    if (er != null)
                    {
                        fi.SetValue(entity, null);
                    }
                }
                if (fi.FieldType.ToString().Contains("EntitySet")) //entity set
                {
                    object es = fi.GetValue(entity);
                    if (es != null)
                    {
                        MethodInfo miClear = es.GetType().GetMethod("Clear");
                        if (miClear != null)
                        {
                            miClear.Invoke(es, null);
                        }
                        fi.SetValue(entity, es);
                    }
                }
            }
        }
        /// <summary>
        /// Null until the first public call, then replaced by every later call.
        /// </summary>
        TContext m_context = default(TContext);
    }
}
