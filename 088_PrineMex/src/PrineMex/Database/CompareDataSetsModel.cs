/*
 * Carries the inputs for comparing a stored table with a newly scanned one: the two DataTables,
 * the table and section names, the asset, a connection and three column lists. Every property is a
 * plain get/set over its backing field, so nothing is validated or copied, and every member stays
 * null until assigned.
 */
using PrineMex.Domain.Scanning;
using System;
using System.Collections.Generic;
using System.Data;

namespace PrineMex.Database
{
    /// <summary>
    /// Represents the model to compare data sets.
    /// </summary>
    public class CompareDataSetsModel
    {
        private string _section;

        /// <summary>
        /// Gets or sets the section.
        /// </summary>
        public string Section { get => _section; set => _section = value; }

        /// <summary>
        /// Holds the caller's reference, so changes made to the table through any other reference
        /// show up here too.
        /// </summary>
        private DataTable _rstOriginal;

        /// <summary>
        /// Gets or sets the original data table.
        /// </summary>
        public DataTable RstOriginal { get => _rstOriginal; set => _rstOriginal = value; }

        private DataTable _rstNewScan;

        /// <summary>
        /// Gets or sets the new scan data table.
        /// </summary>
        public DataTable RstNewScan { get => _rstNewScan; set => _rstNewScan = value; }

        private string _table;

        /// <summary>
        /// Gets or sets the table name.
        /// </summary>
        public string Table { get => _table; set => _table = value; }

        private IScanningAsset _myScanningAsset;

        /// <summary>
        /// Gets or sets the scanning asset.
        /// </summary>
        public IScanningAsset MyScanningAsset { get => _myScanningAsset; set => _myScanningAsset = value; }

        /// <summary>
        /// The model only holds the connection and never opens, closes or disposes it, so whoever
        /// sets it owns its lifetime.
        /// </summary>
        private IDbConnection _sqlCon;

        /// <summary>
        /// Gets or sets the SQL connection.
        /// </summary>
        public IDbConnection SqlCon { get => _sqlCon; set => _sqlCon = value; }

        /// <summary>
        /// These lists start as null, so callers must assign them before reading or iterating them.
        /// </summary>
        private IList<String> _keyColumns;

        /// <summary>
        /// Gets or sets the key columns.
        /// </summary>
        public IList<string> KeyColumns { get => _keyColumns; set => _keyColumns = value; }

        private IList<String> _ignoreColumns;

        /// <summary>
        /// Gets or sets the ignore columns.
        /// </summary>
        public IList<string> IgnoreColumns { get => _ignoreColumns; set => _ignoreColumns = value; }

        private IList<String> _saveNoTrackColumns;

        /// <summary>
        /// Gets or sets the save no track columns.
        /// </summary>
        public IList<string> SaveNoTrackColumns { get => _saveNoTrackColumns; set => _saveNoTrackColumns = value; }

    }
}
