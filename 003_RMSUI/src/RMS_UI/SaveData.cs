/*
 * Keeps one DataTable inside a DataSet and stores the whole set as an XML file, and also wraps the
 * WinForms save and open dialogs. Subclasses set TableName, FileName, Data_Set and Data_Table
 * first. After that, the row helpers change Data_Table, put it back into Data_Set under TableName
 * and write FileName. LoadState reads the file back and points Data_Table at the table with that
 * name. Every dialog helper returns "" on cancel, and callers take that to mean no file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace RMS_UI
{
    public class SaveData
    {
        public DataTable Data_Table;
        public DataSet Data_Set;

        public string TableName;
        public string DataSetName;
        public string FileName;
        public bool IsDatasetInitialized;
        public int RowNumberTemp;

  
        /// <summary>
        /// Starts in Common.DefaultDirectory_AutoSave when InitialDirectory is null or empty. On OK
        /// it stores the chosen file's full path, not its folder, in Common.SaveLoad_Directory.
        /// </summary>
        protected string SaveFileDialogBoxShow(string filterName, string InitialDirectory)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = filterName;
            sfd.SupportMultiDottedExtensions = true;
            if (InitialDirectory == "" || InitialDirectory == null)
            {
                    sfd.InitialDirectory = Common.DefaultDirectory_AutoSave;
            }
            else
            {
                sfd.InitialDirectory = InitialDirectory;
            }

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                Common.SaveLoad_Directory = Path.GetFullPath(sfd.FileName);
                return sfd.FileName;
            }
            return "";
        }

        /// <summary>
        /// The directory is created first if it is missing, so the dialog can open there with
        /// fileName already filled in.
        /// </summary>
        public string SaveFileDialogBoxShow(string filterName, string InitialDirectory, string fileName)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            if (Directory.Exists(InitialDirectory) == false)
            {
                Directory.CreateDirectory(InitialDirectory);
            }
            sfd.InitialDirectory = InitialDirectory;
            sfd.FileName = fileName;
            sfd.Filter = filterName;
            sfd.SupportMultiDottedExtensions = true;
            return SaveFileDialogBox(ref sfd);
        }
        protected string SaveFileDialogBox(ref SaveFileDialog sfd)
        {
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                return sfd.FileName;
            }
            return "";
        }

        /// <summary>
        /// Always starts in Common.Path_of_Application_Executable. There is no default file name.
        /// </summary>
        protected string LoadFileDialogBoxShow(string filterName)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.AutoUpgradeEnabled = true;
            ofd.InitialDirectory = Common.Path_of_Application_Executable;
            ofd.Filter = filterName;
            return LoadFileDialogBox(ref ofd);
        }
        public string LoadFileDialogBoxShow(string filterName, string InitialDirectory, string fileName)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.AutoUpgradeEnabled = true;
            ofd.InitialDirectory = InitialDirectory;
            ofd.FileName = fileName;
            ofd.Filter = filterName;

            return LoadFileDialogBox(ref ofd);
        }
        protected string LoadFileDialogBox(ref OpenFileDialog ofd)
        {
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }
            return "";
        }

        /// <summary>
        /// Data_Set must already hold a table named TableName, because removing a table by name
        /// throws when there is none. Row should come from Data_Table.NewRow(). The whole set is
        /// rewritten to FileName on each call.
        /// </summary>
        protected void AddRow(DataRow Row)
        {
            Data_Table.Rows.Add(Row);
            Data_Set.Tables.Remove(TableName);
            Data_Set.Tables.Add(Data_Table);
            Data_Set.WriteXml(FileName);
        }

        /// <summary>
        /// Does the same as AddRow without writing to disk. Pair it with WriteRowOnly so that
        /// several rows cost one file write.
        /// </summary>
        protected void AddRowOnly(DataRow Row)
        {
            Data_Table.Rows.Add(Row);
            Data_Set.Tables.Remove(TableName);
            Data_Set.Tables.Add(Data_Table);
        }

        protected void WriteRowOnly()
        {
            Data_Set.WriteXml(FileName);
        }

        /// <summary>
        /// Later rows shift down by one, so indices read before this call are stale for rows after
        /// RowNumber.
        /// </summary>
        protected void RemoveRow(int RowNumber)
        {
            Data_Table.Rows.RemoveAt(RowNumber);
        }

        /// <summary>
        /// Returns the zero-based index of the first row whose ColumnID cell equals token, or -1. A
        /// cell that can't be cast to string, such as DBNull or a missing column, is skipped by the
        /// empty catch. Example: a match in the third row returns 2. RowNumberTemp ends at that
        /// index, or at Rows.Count when nothing matches.
        /// </summary>
        protected int FindRow(string ColumnID, string token)
        {
            RowNumberTemp = 0;
            bool[] deleteRow = new bool[Data_Table.Rows.Count];
            foreach (DataRow TableRow in Data_Table.Rows)
            {
                try
                {
                    if ((string)TableRow[ColumnID] == token)
                    {
                        return RowNumberTemp;
                    }

                }
                catch (Exception)
                {
                }
                RowNumberTemp++;
            }
            return -1;
        }

        /// <summary>
        /// Does nothing and returns false when FileName doesn't exist. Clear empties the rows first
        /// so they aren't mixed with the file's rows. Data_Table then becomes whatever table of
        /// that name the file produced, which can be null.
        /// </summary>
        internal bool LoadState()
        {
            string Path=FileName;

            if (File.Exists(Path))
            {
                Data_Set.Clear();
                Data_Set.ReadXml(Path);

                DataTableCollection Tables = Data_Set.Tables;
                Data_Table = Tables[TableName];

                IsDatasetInitialized = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks each matching row, then, when Remove is set, deletes the marked rows from the last
        /// index down so each removal leaves the indices still to be removed unchanged. Example:
        /// with matches at 1 and 3 of 5 rows, row 3 goes first, then row 1. The result says whether
        /// any row matched, even after they have been removed.
        /// </summary>
        protected bool CheckExistance(string ColumnID, string token, bool Remove)
        {
            bool Found = false;
            RowNumberTemp = 0;
            bool[] deleteRow = new bool[Data_Table.Rows.Count];
            foreach (DataRow TableRow in Data_Table.Rows)
            {
                try
                {
                    if ((string)TableRow[ColumnID] == token)
                    {
                        deleteRow[RowNumberTemp] = true;
                        Found = true;
                    }
                    else
                    {
                        deleteRow[RowNumberTemp] = false;
                    }

                }
                catch (Exception)
                {
                }
                RowNumberTemp++;
            }
            if (Remove)
            {
                if (Found)
                {
                    for (int i = deleteRow.Length - 1; i >= 0; i--)
                    {
                        if (deleteRow[i])
                        {
                            RemoveRow(i);
                        }
                    }
                }
            }
            return Found;
        }
    }
}
