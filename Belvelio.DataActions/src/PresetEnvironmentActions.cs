/*
 * Static helpers that edit and filter in-memory preset data. Presets live in a PresetCollection's
 * Preset_Array, and each preset's rules live in its PresetQuery_Array; both arrays grow one slot
 * per add. RemoveDeletedItems removes Deleted entries in place at both levels. GetChanges leaves
 * its input alone and builds a new collection of copies holding only presets and rules whose
 * Status is not Original. The LINQ filters here run over the collection, which enumerates its
 * presets, and over each preset, which enumerates its rules.
 */
using Belvelio.SolviNix;
using Belvelio.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Belvelio.DataActions
{
    public static class PresetEnvironmentActions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Preset AddPreset(PresetCollection pPresetEnvironment, Preset pPreset)
        {
            // val starts as a fresh Preset, so the exit log in finally has something to record
            // even if the body throws before the append.
            Preset val = new Preset();
            try
            {
                CxLogger.LogDebugMessage("PresetEnvironmentActions.AddPreset.Entrance", pPresetEnvironment, pPreset);
                // A null array becomes a one-slot array; otherwise the array grows by exactly one.
                // With three presets the new array has length four, the old three are copied to
                // indexes 0 to 2 and the new preset lands at index 3.
                if (pPresetEnvironment.Preset_Array == null)
                    pPresetEnvironment.Preset_Array = new Preset[1];
                else
                {
                    // The old contents are cloned before Preset_Array is pointed at the larger
                    // array, then copied across in order.
                    Preset[] array = (Preset[]) pPresetEnvironment.Preset_Array.Clone();
                    pPresetEnvironment.Preset_Array = new Preset[array.Length + 1];
                    Array.Copy(array, pPresetEnvironment.Preset_Array, array.Length);
                }
                pPresetEnvironment.Preset_Array[pPresetEnvironment.Preset_Array.Length - 1] = pPreset;
                // Returns the element just stored, which is the passed-in pPreset itself and not a
                // copy; a null pPreset is appended and returned as null.
                val = pPresetEnvironment.Preset_Array[pPresetEnvironment.Preset_Array.Length - 1];
            }
            catch (Exception ex)
            {
                // Any failure is logged, then rethrown wrapped in a plain Exception whose message
                // names this method, with the original as inner exception.
                CxLogger.LogError(ex);
                throw new Exception("PresetEnvironmentActions.AddPreset", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("PresetEnvironmentActions.AddPreset.Exit", val);
            }
            return val;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PresetCollection RemoveDeletedItems(PresetCollection pCollection)
        {
            // On success this is replaced by the argument itself, so the input collection is
            // changed in place and returned, not copied.
            PresetCollection presetCollection = new PresetCollection();
            try
            {
                CxLogger.LogDebugMessage("PresetEnvironmentActions.RemoveDeletedItems.Entrance", pCollection);
                if (pCollection.Preset_Array != null)
                {
                    // Drops presets whose Status is Deleted, then removes each survivor's Deleted
                    // rules through the Preset overload; ToArray runs the whole lazy chain before
                    // Preset_Array is replaced.
                    IEnumerable<Preset> remainingPresets = Enumerable.Where<Preset>(pCollection, IsPresetNotDeleted);
                    pCollection.Preset_Array = Enumerable.ToArray<Preset>(Enumerable.Select<Preset, Preset>(remainingPresets, p => RemoveDeletedItems(p)));
                }
                presetCollection = pCollection;
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("PresetEnvironmentActions.RemoveDeletedItems", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("PresetEnvironmentActions.RemoveDeletedItems.Exit", presetCollection);
            }
            return presetCollection;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Preset RemoveDeletedItems(Preset p)
        {
            // A null rule array is left null; otherwise it is rebuilt without rules whose Status
            // is Deleted, and the same preset instance is returned.
            if (p.PresetQuery_Array != null)
            {
                p.PresetQuery_Array = Enumerable.ToArray<PresetQuery>(Enumerable.Where<PresetQuery>(p, IsQueryNotDeleted));
            }
            return p;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PresetQuery AddQueryToPreset(Preset pPreset, long pQueryId)
        {
            // The new rule's PresetId is copied from the preset's Id as it stands at this call.
            PresetQuery presetQuery = new PresetQuery()
            {
                QueryId = pQueryId,
                PresetId = pPreset.Id
            };
            return PresetEnvironmentActions.AddQueryToPreset(pPreset, presetQuery);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PresetQuery AddQueryToPreset(Preset pPreset, PresetQuery query)
        {
            try
            {
                // Same grow-by-one append as AddPreset: a null array becomes length one, otherwise
                // the old rules are copied and the query takes the last slot. Unlike AddPreset
                // there is no entrance or exit logging here.
                if (pPreset.PresetQuery_Array == null)
                    pPreset.PresetQuery_Array = new PresetQuery[1];
                else
                {
                    PresetQuery[] array = (PresetQuery[]) pPreset.PresetQuery_Array.Clone();
                    pPreset.PresetQuery_Array = new PresetQuery[array.Length + 1];
                    Array.Copy(array, pPreset.PresetQuery_Array, array.Length);
                }
                pPreset.PresetQuery_Array[pPreset.PresetQuery_Array.Length - 1] = query;
                // Returns the same query instance that was stored in the array.
                return query;
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("PresetEnvironmentActions.AddQueryToPreset", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PresetCollection GetChanges(PresetCollection presets)
        {
            // Works on copies, so the input presets and rules are not modified; when nothing has
            // changed the result holds an empty Preset_Array, not null.
            PresetCollection val = new PresetCollection();
            IEnumerable<Preset> changedPresets = Enumerable.Where<Preset>(presets, HasChanges);
            // Example: if preset A is Original with all rules Original and preset B is Original
            // with one Deleted rule, only B passes HasChanges and its copy holds just that Deleted
            // rule.
            val.Preset_Array = Enumerable.ToArray<Preset>(Enumerable.Select<Preset, Preset>(changedPresets, CopyChanges));
            return val;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsPresetNotDeleted(Preset p)
        {
            // Used by RemoveDeletedItems; any status other than Deleted keeps the preset.
            return p.Status != DataStatus.Deleted;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsQueryNotDeleted(PresetQuery q)
        {
            return q.Status != DataStatus.Deleted;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsQueryChanged(PresetQuery presetQuery)
        {
            // Any status but Original counts, so Deleted rules are reported as changes by
            // GetChanges.
            return presetQuery.Status != DataStatus.Original;
        }

        /// <summary>
        /// A preset counts as changed if its own status is not Original, or if at least one of its
        /// rules is not Original.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool HasChanges(Preset preset)
        {
            // Only an Original preset needs its rules scanned; FirstOrDefault stops at the first
            // rule that is not Original.
            if (preset.Status == DataStatus.Original)
                return Enumerable.FirstOrDefault<PresetQuery>(preset, IsQueryChanged) != null;
            return true;
        }

        /// <summary>
        /// Copies the preset's own fields but keeps only the rules that are not Original. An
        /// unchanged preset with one edited rule out of five is copied with that single rule.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Preset CopyChanges(Preset preset)
        {
            // Only Id, Name, OwningTeamId, OwningUser and Status are carried over; other Preset
            // fields in the copy keep whatever a new Preset starts with.
            Preset copy = new Preset();
            copy.Id = preset.Id;
            copy.Name = preset.Name;
            copy.OwningTeamId = preset.OwningTeamId;
            copy.OwningUser = preset.OwningUser;
            copy.Status = preset.Status;
            IEnumerable<PresetQuery> changedQueries = Enumerable.Where<PresetQuery>(preset, IsQueryChanged);
            copy.PresetQuery_Array = Enumerable.ToArray<PresetQuery>(Enumerable.Select<PresetQuery, PresetQuery>(changedQueries, CopyQuery));
            return copy;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PresetQuery CopyQuery(PresetQuery presetQuery)
        {
            // A new rule object with Id, QueryId, PresetId and Status copied, so edits to the copy
            // do not touch the source rule.
            PresetQuery copy = new PresetQuery();
            copy.Id = presetQuery.Id;
            copy.QueryId = presetQuery.QueryId;
            copy.PresetId = presetQuery.PresetId;
            copy.Status = presetQuery.Status;
            return copy;
        }
    }
}
