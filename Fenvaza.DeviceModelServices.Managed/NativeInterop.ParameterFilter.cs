/*
 * Translates between the managed ParameterFilter enum and the external FilterType enum in both
 * directions, and builds a native LegacyDownloadSequence from a managed one. The two enum mappers
 * are inverses over the six named members All, File, Static, Modified, Device and Local, and any
 * other value throws ArgumentException. ToNativeLegacyDownloadSequence turns the managed
 * DownloadSequence into a native vector through but, allocates a 12-byte block, passes both to
 * fyk, then releases the temporary vector.
 */
using System;
using System.Xml.Serialization;
using Fenvaza.DeviceModelServices.Managed;
using Ext = Fenvaza.DeviceModelServices.Datatypes.External;

// ReSharper disable once InconsistentNaming

/// <summary>
/// Managed / Unmanaged Boundary
///
/// The classes and functions here marshall data between the managed and unmanaged boundary.
/// </summary>
internal partial class NativeInterop
{
    // ReSharper disable once InconsistentNaming
    internal static ParameterFilter ToManagedParameterFilter(Ext.ParameterFilter.FilterType parameterFilter)
    {
        ParameterFilter returnValue;

        // Each external member maps to the managed member of the same name; a value outside the
        // six, such as an integer cast to the enum, reaches default and throws instead of falling
        // back silently.
        switch (parameterFilter)
        {
            case Ext.ParameterFilter.FilterType.All:
                returnValue = ParameterFilter.All;

                break;

            case Ext.ParameterFilter.FilterType.File:
                returnValue = ParameterFilter.File;

                break;

            case Ext.ParameterFilter.FilterType.Static:
                returnValue = ParameterFilter.Static;

                break;

            case Ext.ParameterFilter.FilterType.Modified:
                returnValue = ParameterFilter.Modified;

                break;

            case Ext.ParameterFilter.FilterType.Device:
                returnValue = ParameterFilter.Device;

                break;

            case Ext.ParameterFilter.FilterType.Local:
                returnValue = ParameterFilter.Local;

                break;

            default:
                throw new ArgumentException("Invalid ParameterFilter");
        }

        return returnValue;
    }

    // ReSharper disable once InconsistentNaming
    internal static Ext.ParameterFilter.FilterType ToExternalFilterType(ParameterFilter parameterFilter)
    {
        Ext.ParameterFilter.FilterType returnValue;

        // Mirrors ToManagedParameterFilter, so a round trip through both methods returns the
        // starting value for each of the six named members.
        switch (parameterFilter)
        {
            case ParameterFilter.All:
                returnValue = Ext.ParameterFilter.FilterType.All;

                break;

            case ParameterFilter.File:
                returnValue = Ext.ParameterFilter.FilterType.File;

                break;

            case ParameterFilter.Static:
                returnValue = Ext.ParameterFilter.FilterType.Static;

                break;

            case ParameterFilter.Modified:
                returnValue = Ext.ParameterFilter.FilterType.Modified;

                break;

            case ParameterFilter.Device:
                returnValue = Ext.ParameterFilter.FilterType.Device;

                break;

            case ParameterFilter.Local:
                returnValue = Ext.ParameterFilter.FilterType.Local;

                break;

            default:
                throw new ArgumentException("Invalid ParameterFilter");
        }

        return returnValue;
    }

    internal static unsafe Ext.LegacyDownloadSequence* ToNativeLegacyDownloadSequence(LegacyDownloadSequence managedDownloadSequence)
    {
        std.DownloadItemVector* downloadSequence = but(managedDownloadSequence.DownloadSequence);
        // The same 12-byte size is passed to delete below, so both calls must change together if
        // the structure size changes.
        var memory = (Ext.LegacyDownloadSequence*)@new(12u);
        Ext.LegacyDownloadSequence* returnValue = null;

        // When allocation yields null, fyk is never called and the method returns null, yet the
        // vector is still released below.
        if (memory != null)
        {
            try
            {
                returnValue = fyk(memory, downloadSequence);
            }
            catch
            {
                // The block is freed only when fyk throws, and the original exception is rethrown;
                // on success this method does not free it.
                delete(memory, 12u);

                throw;
            }
        }

        // On the normal path the vector from but is released: its items first through
        // FreeDownloadItems, then the 12-byte vector itself.
        if (downloadSequence != null)
        {
            FreeDownloadItems(downloadSequence);
            delete(downloadSequence, 12u);
        }

        return returnValue;
    }
}
