/*
 * Finds file versions matching a predicate without change tracking, and adds, updates or removes
 * one, each call saving through the given IDbContext.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using PrineMex.Domain.Scanning;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    public interface IFileVersionRepository
    {
        /// <summary>
        /// Because the predicate is an Expression rather than a plain delegate, a LINQ provider can
        /// translate the filter into the query.
        /// </summary>
        List<FileVersion> FindByAsNoTracking(Expression<Func<FileVersion, bool>> predicate, IDbContext dbContext);
        void AddAndSave(FileVersion fileVersion, IDbContext dbContext);
        void UpdateAndSave(FileVersion fileVersion, IDbContext dbContext);
        void RemoveAndSave(FileVersion fileVersion, IDbContext dbContext);
    }
}
