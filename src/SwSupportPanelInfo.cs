/*
 * Configures the software support page of a paged panel: its title, the Firmware selection it
 * shows, and an extra Sort By menu whose three orderings are bound to SwSupportSortData.SortBy.
 * Each sort label passes through SplitIntoMultipleLinesIfNeeded, which breaks a label longer than
 * 13 characters into two lines once and leaves shorter or already split labels unchanged.
 */
using System;
using System.Text;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Xsa.Presentation;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
    internal class SwSupportPanelInfo : PagePanelInfoBase
	{
        private IOneOfNMenuSoftKeyInfo _sortBy;

        public SwSupportPanelInfo(IDataDictionary data) : base(data)
        {
        }

        protected override void AddAdditionalButtons()
        {
            _sortBy = SoftKeyInfoFactory.CreateInstance(_sortBy);
            _sortBy.ButtonStyle = OneOfNBranchStyle.MultilineMenuLabelOnly4Line;
            _sortBy.SetMultilineLabels(SoftpanelResources.SortBy);
            _sortBy.Param = SwSupportSortData.SortBy;
            _sortBy.Add(SwSupportSortEnum.BySwStatus, SplitIntoMultipleLinesIfNeeded(SoftpanelResources.SwSupportStatusTitle), -1);
            _sortBy.Add(SwSupportSortEnum.ByExpDate, SplitIntoMultipleLinesIfNeeded(SoftpanelResources.SwSupExpColumnHeader), -1);
            _sortBy.Add(SwSupportSortEnum.ByFeature, SplitIntoMultipleLinesIfNeeded(SoftpanelResources.SoftwareLicense), -1);
            _sortBy.HelpContext = -1;
            Add(_sortBy);
        }

        protected override string GetPageTitle()
        {
            return SoftpanelResources.SwSupportTitle;
        }

        protected override SystemSelections SelectionForPage
        {
            get
            {
                return SystemSelections.Firmware;
            }
        }

        private string SplitIntoMultipleLinesIfNeeded(string label)
        {
            label = label.Trim();

            
            // These are verbatim strings, so the last two checks look for the literal
            // two-character text backslash-n and backslash-r. That is the same form this method
            // inserts, so an already split label comes back unchanged.
            if (label.Contains(Environment.NewLine) ||
                label.Contains(@"\n") ||
                label.Contains(@"\r"))
            {
                return label;
            }

            // if menu label is short enough, return it as is.
            if (label.Length <= 13)
            {
                return label;
            }

            // otherwise, split the lines in two before the first word that would run past character 13
            // NOTE: the limit on menu labels (for the X-Series apps) is 16 characters.
            // the menus might do some weird wrapping, so we use 13 for safety.
            string[] words = label.Split(" \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            
            // Words are rejoined with single spaces, so runs of spaces or tabs collapse. A label
            // that is empty after trimming was already returned above.
            StringBuilder sb = new StringBuilder();
            bool addedLinebreak = false;
            foreach (var word in words)
            {
                var space = string.Empty;
                if (sb.Length == 0)
                {
                    space = string.Empty;
                }
                else if (!addedLinebreak && (sb.Length + word.Length > 13))
                {
                    // At most one break is inserted. The length check ignores the joining space,
                    // and after the break later words are appended however long the second line
                    // gets. For example, "Software License Status" gives "Software" (8), then 8 +
                    // 7 = 15 > 13, so the text becomes "Software\r\nLicense", and "Status" follows
                    // after a space.
                    space = @"\r\n";
                    addedLinebreak = true;
                }
                else
                {
                    space = @" ";
                }

                if (!string.IsNullOrEmpty(space))
                {
                    sb.Append(space);
                }
                sb.Append(word);
            }

            return sb.ToString();
        }
	}
}
