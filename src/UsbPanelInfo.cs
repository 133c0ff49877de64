using System;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Security > USB: two one-of-N keys, Read-Write and Read-Only, bound to the boolean
    /// "USB Write Protect"; a press sets it and returns to Security.
    /// </summary>
    internal class UsbPanelInfo : SoftPanelInfo
    {
        #region Private data
        private IOneOfNSelectionSoftKeyInfo _readWrite;
        private IOneOfNSelectionSoftKeyInfo _readOnly;
        #endregion

        public UsbPanelInfo(IDataDictionary data)
            : base(data)
        {
            Title = SoftpanelResources.USB;
            Name = typeof(UsbPanelInfo).Name;
            HelpContext = 3664;

            _readWrite = SoftKeyInfoFactory.CreateInstance(_readWrite);
            _readWrite.Name = "_readWrite";
            _readWrite.ButtonStyle = ImmediateActionStyle.Normal;
            _readWrite.SetMultilineLabels(SoftpanelResources.ReadWrite);
            _readWrite.ButtonData = false;
            _readWrite.BranchContext = ReturnToPrevious;
            Add(_readWrite);

            _readOnly = SoftKeyInfoFactory.CreateInstance(_readOnly);
            _readOnly.Name = "_readOnly";
            _readOnly.ButtonStyle = ImmediateActionStyle.Normal;
            _readOnly.SetMultilineLabels(SoftpanelResources.ReadOnly);
            _readOnly.ButtonData = true;
            _readOnly.BranchContext = ReturnToPrevious;
            Add(_readOnly);

            // The write-protect flag is true for Read-Only, so each key's ButtonData is the value
            // it writes.
            OneOfNInfoList writeProtectList = new OneOfNInfoList(_readWrite, _readOnly);
            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemDataService != null)
            {
                writeProtectList.BindParameter = systemDataService["USB Write Protect"] as IBooleanParameter;
            }
            OneOfNInfoListCollection.Add(writeProtectList);
        }
    }
}
