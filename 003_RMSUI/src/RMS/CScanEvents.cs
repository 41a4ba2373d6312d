using System;
using System.Collections.Generic;
using RMS_UI;

namespace RMS
{
    /// <summary>
    /// Which A-scan file the A-scan window is to read: the reprocessed one, the raw one, or none.
    /// </summary>
    public enum AScanToUse { Proceesed, Raw, NoFile }

    /// <summary>
    /// Raised by the C-scan view when the A-scan to show changes.
    /// </summary>
    public delegate void ChangedEventHandler(object sender, EventArgs e, AScanToUse FileToUse);

    /// <summary>
    /// Raised by the C-scan view when settings that the A-scan window shows have changed.
    /// </summary>
    public delegate void SettingChangedEventHandler(object sender, EventArgs e, List<string> WhatHasChanged, AScanForm.ChangeType TypeOfChange);
}
