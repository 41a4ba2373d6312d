using System;
using System.Data;
using System.Reflection;

namespace RMS_UI
{
    /// <summary>
    /// Saves and loads the UT settings, the A-scan settings that a scan was recorded with: every
    /// setting of the UT device (CommonDevices.UTDevice) and the A-scan options kept in Common.
    /// The file is the UT side file of a scan: a DataSet of one row, a column a setting.
    /// </summary>
    class SaveAScanSettings : SaveData
    {
        /// <summary>The settings of the UT device: its public fields.</summary>
        private static readonly FieldInfo[] DeviceSettings = typeof(UT.UT).GetFields(BindingFlags.Public | BindingFlags.Instance);

        public SaveAScanSettings()
            : base()
        {
            TableName = "UT_Settings";
            DataSetName = "AScan_Settings";
            Data_Set = new DataSet(DataSetName);
            Data_Table = new DataTable(TableName);
        }

        /// <summary>Writes the present UT settings to the file.</summary>
        public void SaveAScanSettingsByFilename(string Filename)
        {
            FileName = Filename;
            Data_Set = new DataSet(DataSetName);
            Data_Table = new DataTable(TableName);
            Data_Set.Tables.Add(Data_Table);
            DataRow row = Data_Table.NewRow();
            foreach (FieldInfo setting in DeviceSettings)
            {
                Data_Table.Columns.Add(setting.Name);
                row[setting.Name] = setting.GetValue(CommonDevices.UTDevice);
            }
            Data_Table.Columns.Add("GrassFilteringEnabled");
            Data_Table.Columns.Add("DCOffset_new");
            Data_Table.Columns.Add("UT_DynamicPeakSelection");
            Data_Table.Columns.Add("ShowDynamicPeakSelectionOnAScan");
            Data_Table.Columns.Add("gridType");
            row["GrassFilteringEnabled"] = Common.GrassFilteringEnabled;
            row["DCOffset_new"] = Common.DCOffset_new;
            row["UT_DynamicPeakSelection"] = Common.UT_DynamicPeakSelection;
            row["ShowDynamicPeakSelectionOnAScan"] = Common.ShowDynamicPeakSelectionOnAScan;
            row["gridType"] = (int)Common.gridType;
            Data_Table.Rows.Add(row);
            WriteRowOnly();
        }

        /// <summary>
        /// Reads the file's UT settings; with ApplySettings they become the settings of the UT
        /// device and of the A-scan. A missing file changes nothing; a setting missing from the
        /// file, or one that does not convert, keeps its present value.
        /// </summary>
        public void LoadAScanSettingsStateByFilename(string Filename, bool ApplySettings)
        {
            FileName = Filename;
            if (!LoadState() || Data_Table == null || Data_Table.Rows.Count == 0 || !ApplySettings)
                return;
            DataRow row = Data_Table.Rows[0];
            foreach (FieldInfo setting in DeviceSettings)
            {
                if (!Data_Table.Columns.Contains(setting.Name))
                    continue;
                try
                {
                    object value = row[setting.Name];
                    setting.SetValue(CommonDevices.UTDevice, setting.FieldType.IsEnum ? Enum.Parse(setting.FieldType, (string)value) : Convert.ChangeType(value, setting.FieldType));
                }
                catch (Exception)
                {
                }
            }
            Common.GrassFilteringEnabled = ReadSettings.Get_Boolean(Common.GrassFilteringEnabled, Cell(row, "GrassFilteringEnabled"));
            Common.DCOffset_new = ReadSettings.Get_Int32(Common.DCOffset_new, Cell(row, "DCOffset_new"));
            Common.UT_DynamicPeakSelection = ReadSettings.Get_Int32(Common.UT_DynamicPeakSelection, Cell(row, "UT_DynamicPeakSelection"));
            Common.ShowDynamicPeakSelectionOnAScan = ReadSettings.Get_Boolean(Common.ShowDynamicPeakSelectionOnAScan, Cell(row, "ShowDynamicPeakSelectionOnAScan"));
            Common.gridType = (Common.GridType)ReadSettings.Get_Int32((int)Common.gridType, Cell(row, "gridType"));
        }

        /// <summary>The row's cell of the column, or DBNull when an older file has no such column.</summary>
        private object Cell(DataRow Row, string Column)
        {
            return Data_Table.Columns.Contains(Column) ? Row[Column] : DBNull.Value;
        }
    }
}
