using System;
using System.Collections;
using Belvelio.DataTypes;

namespace Belvelio.RalraTia
{
    /// <summary>
    /// Hands out disposable holders that mark data as deprecated for the span of a using block.
    /// </summary>
    internal class HolderFactory
    {
        /// <summary>
        /// With this set to false both factory methods return the no-op holder and statuses stay
        /// untouched.
        /// </summary>
        private static readonly bool DEPRICATE = true;

        public static IDisposable GetHolder(GeneralData data)
        {
            if (DEPRICATE)
            {
                return new Depricator(data);
            }
            else
            {
                return NullDepricator.Instance;
            }
        }

        public static IDisposable GetOneLevelHolder(GeneralData data)
        {
            if (DEPRICATE)
            {
                return new OneLevelDepricator(data);
            }
            else
            {
                return NullDepricator.Instance;
            }
        }
    }

    internal class NullDepricator : IDisposable
    {
        public static readonly NullDepricator Instance = new NullDepricator();
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }

    /// <summary>
    /// Only the given object is touched; items it contains keep their status.
    /// </summary>
    internal class OneLevelDepricator : IDisposable
    {
        private GeneralData _data;

        public OneLevelDepricator(GeneralData data)
        {
            _data = data;
            // Only an Original record is flagged, so Dispose cannot turn a record that was never
            // Original into Original.
            if (_data.Status == DataStatus.Original)
            {
                _data.Status = DataStatus.Depricated;
            }
        }


        public void Dispose()
        {
            // Restores Original only if the status is still Depricated; a status changed meanwhile
            // is kept.
            if (_data.Status == DataStatus.Depricated)
            {
                _data.Status = DataStatus.Original;
            }
        }
    }

    /// <summary>
    /// Flags the object and, if it is a collection, everything inside it that is Original.
    /// </summary>
    internal class Depricator : IDisposable
    {
        private GeneralData _data;

        public Depricator(GeneralData data)
        {
            _data = data;
            SetDepricate(_data, false);

        }

        private static void SetDepricate(GeneralData data, bool force)
        {
            if (data == null)
            {
                return;
            }

            // Only an Original item is flagged, as in OneLevelDepricator, so Dispose gives Original
            // back only to items that were Original; new and changed children keep their status.
            if (data.Status == DataStatus.Original)
            {
                data.Status = DataStatus.Depricated;
                force = true;
            }

            IEnumerable currentAsEnumerable = data as IEnumerable;

            if (currentAsEnumerable != null)
            {
                foreach (object current in currentAsEnumerable)
                {
                    // Elements that are not GeneralData come through as null and are skipped by
                    // the null check.
                    SetDepricate(current as GeneralData, force);
                }
            }
        }


        private static void RestoreOriginal(GeneralData data)
        {
            if (data == null)
            {
                return;
            }

            // Every Depricated item in the tree goes back to Original, including ones that were
            // Depricated before the holder was made.
            if (data.Status == DataStatus.Depricated)
            {
                data.Status = DataStatus.Original;
            }

            IEnumerable currentAsEnumerable = data as IEnumerable;
            if (currentAsEnumerable != null)
            {
                foreach (object current in currentAsEnumerable)
                {
                    RestoreOriginal(current as GeneralData);
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            RestoreOriginal(_data);
        }

        #endregion
    }
}
