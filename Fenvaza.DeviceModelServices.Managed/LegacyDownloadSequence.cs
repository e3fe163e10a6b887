/*
 * Holds an ordered copy of a sequence of download items.
 */
using System;
using System.Collections.Generic;

using NodePathType = System.String;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class LegacyDownloadSequence
    {
        private List<DownloadItem> _DownloadSequence;
        public LegacyDownloadSequence(IEnumerable<DownloadItem> downloadSequence) 
        {
            if (downloadSequence == null)
            { 
                throw new ArgumentNullException("downloadSequence"); 
            }
            // Copies the items once, after the null check above, so later changes to the caller's
            // sequence are not seen here.
            _DownloadSequence = new List<DownloadItem>(downloadSequence);
        }

        public IEnumerable<DownloadItem> DownloadSequence
        {
            get { return _DownloadSequence; }
        }

    }
}
