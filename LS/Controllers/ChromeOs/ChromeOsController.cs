/*
 * Maps the repository's Chrome OS tables for one asset into models. Callers first take the device
 * by asset id and then pass its Chrome OS id to the methods for volumes, TPMs, users and active
 * time. Each method runs its own repository query, and nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.DAL;
using LS.Models.ChromeOs;

namespace LS.Controllers.ChromeOs
{
    /// <summary>The Chrome OS devices of the assets.</summary>
    public class ChromeOsController
    {
        private readonly ChromeOsRepository _repository;

        public ChromeOsController(ChromeOsRepository repository)
        {
            _repository = repository;
        }

        public ChromeOsEntity GetChromeOsByAssetId(int assetId)
        {
            return RowMapper.MapFirst<ChromeOsEntity>(_repository.GetChromeOsByAssetId(assetId));
        }

        public ChromeOsRecentUser GetChromeOsLastUser(int chromeOsId)
        {
            return RowMapper.MapFirst<ChromeOsRecentUser>(_repository.GetChromeOsLastUser(chromeOsId));
        }

        public int GetChromeOsVolumesCount(int chromeOsId)
        {
            // This counts the rows of the same query that GetChromeOsVolumes maps, so the count
            // matches that list's length without mapping it.
            return _repository.GetChromeOsVolumes(chromeOsId).Rows.Count;
        }

        public int GetChromeOsTpmsCount(int chromeOsId)
        {
            // This counts the same query that GetChromeOsTpms maps.
            return _repository.GetChromeOsTpms(chromeOsId).Rows.Count;
        }

        public List<ChromeOsVolume> GetChromeOsVolumes(int chromeOsId)
        {
            return RowMapper.MapAll<ChromeOsVolume>(_repository.GetChromeOsVolumes(chromeOsId));
        }

        public List<ChromeOsTpm> GetChromeOsTpms(int chromeOsId)
        {
            return RowMapper.MapAll<ChromeOsTpm>(_repository.GetChromeOsTpms(chromeOsId));
        }

        public List<ChromeOsRecentUser> GetChromeOsRecentUsers(int chromeOsId)
        {
            return RowMapper.MapAll<ChromeOsRecentUser>(_repository.GetChromeOsRecentUsers(chromeOsId));
        }

        /// <summary>The days the device was in use, the latest first, each day's time (kept in milliseconds) as hours and minutes.</summary>
        public List<ChromeOsActiveTimeRange> GetChromeOsActiveTimeRanges(int chromeOsId)
        {
            // Each row becomes one day with its time as text. For example, 5,400,000 milliseconds
            // is 1.5 hours and formats as "1h 30m", and any seconds are dropped. A NULL Date would
            // make the cast throw.
            return _repository.GetChromeOsActiveTimeRanges(chromeOsId).Rows.Cast<DataRow>().Select(x => new ChromeOsActiveTimeRange
            {
                Date = (DateTime)x["Date"],
                ActiveTime = TimeSpan.FromMilliseconds(Convert.ToInt64(x["ActiveTime"])).ToString(@"h\h\ mm\m")
            }).ToList();
        }

        /// <summary>The Chrome OS assets that the user of that e-mail address used lately.</summary>
        public DataTable GetChromeOsAssetsByEmail(string email)
        {
            return _repository.GetChromeOsAssetsByEmail(email);
        }
    }
}
