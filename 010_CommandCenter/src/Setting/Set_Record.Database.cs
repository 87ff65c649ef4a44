/*
 * Saves the record window's chart history to SQLite and reads it back. SaveChartDataToDataBase
 * writes one index row to combobox_record and one row for each sensor series, all in one batched
 * command. Each row carries the current sHistoryStartTime and a shared file-time stamp.
 * LoadDataBaseToComboBox lists the non-deleted index rows in combo_Recorder by StartTime. The
 * selected item's text then becomes the @StartTime key that getHistoryCountNumber and
 * LoadHistoryDataToChart use, so a record can only be read back after the combo has been reloaded
 * following a save.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Data.SQLite;
using System.Windows.Media.Animation;
using System.Windows.Forms;

namespace CommandCenter.Setting
{
    public partial class Set_Record : Window, IComponentConnector
    {
        //ComboBox Load To List , default SelectComboBoxNumber = 0 ( Last Record )
        //if make program change to chinews , need to modify combbox_record voltage_record ( StartTime ) to chinews
        /// <summary>
        /// [SET][_資料查詢/繪圖][LOAD][SQLite] ComboBox匯入SQLite並呈現
        /// </summary>
        /// <param name="bFirst">繪製歷史圖時 呼叫LoadDataBaseToComboBox(true)
        /// 需要再呼叫一次LoadDataBaseToComboBox()
        /// 因為呼叫時會因為"項目"改變而觸發SelectChanged事件，決定歷史圖最終繪製的結果</param>
        private void LoadDataBaseToComboBox(bool bFirst)
        {
            // The combo is rebuilt from scratch on each call, because Items.Clear runs before any
            // row is added, so repeated calls never duplicate entries.
            SQLiteCommand cmd = new SQLiteCommand(Connection);
            cmd.Connection = Connection;
            // Only rows whose Deleted flag is '0' are listed, which is the value
            // SaveChartDataToDataBase writes for every new row. No ORDER BY is given, so items
            // appear in whatever order SQLite returns them.
            cmd.CommandText = "select StartTime from combobox_record where Deleted = '0'";
            combo_Recorder.Items.Clear();
            // A blank item always sits at index 0; when it is selected, getHistoryCountNumber
            // returns 0 and LoadHistoryDataToChart returns without touching its ref arguments.
            combo_Recorder.Items.Add(Create_ComboBoxItem(""));
            int iTotalCount = 0;
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The item text is the raw StartTime value, and later lookups pass this exact
                    // text as @StartTime, so any reformatting here would stop those queries from
                    // matching.
                    combo_Recorder.Items.Add(Create_ComboBoxItem(reader.GetValue(0).ToString()));
                    iTotalCount++;
                }
            }
            // Because the blank item takes index 0, index iTotalCount is the last row read.
            // Example: three stored records give items 0 to 3, and the false branch selects 3.
            // With no stored records both branches select the blank item.
            if (bFirst) combo_Recorder.SelectedIndex = 0;
            else combo_Recorder.SelectedIndex = iTotalCount;
        }
        /// <summary>
        ///  Save chart data to database.
        /// </summary>
        private void SaveChartDataToDataBase()
        {
            // Every INSERT below is appended to this one CommandText and runs in the single
            // ExecuteNonQuery at the end of the method.
            SQLiteCommand cmd = new SQLiteCommand(Connection);
            string sX = "", sY = "";

            // The end time is stored as text in "yyyy/MM/dd HH:mm:ss" form and is written into
            // every series row.
            string sEndTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

            // ToFileTime gives the current time as 100-nanosecond ticks in a long. Its decimal
            // string is the same value in the index row and in all series rows of this save, which
            // ties them together.
            string sTime = DateTime.Now.ToFileTime().ToString();
            // TotalCount in the index row is taken from history_3v.Count only;
            // getHistoryCountNumber later returns this figure for the whole record, even if other
            // series hold a different number of points.
            cmd.CommandText = "insert into combobox_record values(null,'"
                + sTime + "','"
                + (history_3v.Count) + "', '"
                + sHistoryStartTime + "', '"
                + sEndTime + "', '0');";
            // 3V
            ConvertPointToString(history_3v, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into voltage_3v values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_3v.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[39])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // 5V
            ConvertPointToString(history_5v, ref sX, ref sY);
            // The same column layout is used for every series table: null id, start time,
            // file-time stamp, point count, X string, Y string, '0', flag, start time again, end
            // time.
            cmd.CommandText = cmd.CommandText + "insert into voltage_5v values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_5v.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[40])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // 12V
            ConvertPointToString(history_12v, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into voltage_12v values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_12v.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[41])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // Vcore
            ConvertPointToString(history_vcore, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into voltage_vcore values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_vcore.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[42])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";

            // cpufan
            ConvertPointToString(history_cpufan, ref sX, ref sY);
            // Fan series use bPressStatus slots 43 and 44, which continue straight on from the
            // voltage slots 39 to 42.
            cmd.CommandText = cmd.CommandText + "insert into cpufan values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_cpufan.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[43])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // cpufan2
            ConvertPointToString(history_cpufan2, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into cpufan2 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_cpufan2.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[44])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";

            // sys1
            ConvertPointToString(history_sys1, ref sX, ref sY);
            // sys1 to sys8 take consecutive slots 45 to 52, one table per history list.
            cmd.CommandText = cmd.CommandText + "insert into sys1 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_sys1.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[45])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // sys2
            ConvertPointToString(history_sys2, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys2 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_sys2.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[46])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // sys3
            ConvertPointToString(history_sys3, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys3 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_sys3.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[47])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // sys4
            ConvertPointToString(history_sys4, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys4 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_sys4.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[48])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // sys5
            ConvertPointToString(history_sys5, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys5 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_sys5.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[49])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // sys6
            ConvertPointToString(history_sys6, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys6 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_sys6.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[50])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // sys7
            ConvertPointToString(history_sys7, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys7 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_sys7.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[51])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // sys8
            ConvertPointToString(history_sys8, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys8 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_sys8.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[52])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";

            // wflow
            ConvertPointToString(history_wflow, ref sX, ref sY);
            // wflow uses slot 53; its table name matches the list suffix, unlike the temperature
            // tables that follow.
            cmd.CommandText = cmd.CommandText + "insert into wflow values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_wflow.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[53])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // cputemp
            ConvertPointToString(history_cputemp, ref sX, ref sY);
            // From here the table names differ from the list names: history_cputemp goes to
            // cpu_temperature, and later history_systemp goes to sys_temperature.
            cmd.CommandText = cmd.CommandText + "insert into cpu_temperature values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_cputemp.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[54])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // cputemp2
            ConvertPointToString(history_cputemp2, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into cpu_temperature2 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_cputemp2.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[55])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // systemp
            ConvertPointToString(history_systemp, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[56])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // nbtemp
            ConvertPointToString(history_nbtemp, ref sX, ref sY);
            // nbtemp (slot 57) sits between systemp (slot 56) and systemp2 (slot 58), so slot
            // order follows the order of the statements, not the numeric suffixes.
            cmd.CommandText = cmd.CommandText + "insert into nb_temperature values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_nbtemp.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[57])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";

            // systemp2
            ConvertPointToString(history_systemp2, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature2 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp2.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[58])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // systemp3
            ConvertPointToString(history_systemp3, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature3 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp3.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[59])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // systemp4 to systemp10 follow the same pattern without label comments, using slots 60
            // to 66 and tables sys_temperature4 to sys_temperature10.
            ConvertPointToString(history_systemp4, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature4 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp4.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[60])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            ConvertPointToString(history_systemp5, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature5 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp5.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[61])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            ConvertPointToString(history_systemp6, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature6 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp6.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[62])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            ConvertPointToString(history_systemp7, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature7 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp7.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[63])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            ConvertPointToString(history_systemp8, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature8 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp8.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[64])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            ConvertPointToString(history_systemp9, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature9 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp9.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[65])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            ConvertPointToString(history_systemp10, ref sX, ref sY);
            cmd.CommandText = cmd.CommandText + "insert into sys_temperature10 values(null,'"
                + sHistoryStartTime + "', '"
                + sTime + "','"
                + (history_systemp10.Count) + "','"
                + sX + "', '"
                + sY + "','0','" + (int)Convert.ToDouble(bPressStatus[66])
                + "','" + sHistoryStartTime + "','" + sEndTime + "' );";
            // The whole batch of one index INSERT plus twenty-eight series INSERTs runs here.
            // SQLite executes the semicolon-separated statements in order.
            cmd.ExecuteNonQuery();
            // The start time is cleared only after the batch returns; if ExecuteNonQuery throws,
            // this line is skipped and sHistoryStartTime keeps its value.
            sHistoryStartTime = "";
        }
        /// <summary>
        /// [SET][_資料查詢/繪圖][LOAD][SQLite] 左右兩邊按鈕狀態
        /// </summary>
        private void SetLeftAndRightButttonStatus(int iTotalPage, int iCurrentPage)
        {
            // The page label is shown as "current / total"; iTotalPage is used only for this text.
            Label_HistoryPage.Content = iCurrentPage + " / " + iTotalPage;
            // Each page is a window of m_lastPnts[3] points. Example: with 100 points per page,
            // page 3 passes 200 and 300 to SetPointslocate, and page 1 passes 0 and 100.
            SetPointslocate((iCurrentPage - 1) * m_lastPnts[3], m_lastPnts[3] * iCurrentPage, this.chart_record);
        }
        /// <summary>
        /// Returns the TotalCount stored for the selected record. It is 0 when nothing is selected,
        /// when the blank first item is selected, or when no non-deleted row matches.
        /// </summary>
        private int getHistoryCountNumber()
        {
            int iReturn = 0;
            SQLiteCommand cmd = new SQLiteCommand(Connection);
            cmd.Connection = Connection;

            // Casting a null SelectedItem yields null rather than throwing, so this check covers
            // an empty selection before Content is read.
            if ((ComboBoxItem)combo_Recorder.SelectedItem == null) return 0;
            string sItem = ((ComboBoxItem)combo_Recorder.SelectedItem).Content.ToString();
            if (string.IsNullOrEmpty(sItem)) return 0;

            // StartTime is bound as a parameter, so the combo text is matched exactly as it was
            // read in LoadDataBaseToComboBox.
            cmd.CommandText = "select TotalCount from combobox_record where Deleted = '0' and StartTime=@StartTime";
            cmd.Parameters.AddWithValue("@StartTime", sItem);
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                // If several rows share the same StartTime, each read overwrites iReturn and the
                // last row returned wins.
                while (reader.Read())
                {
                    iReturn = reader.GetInt32(0);
                }
            }
            return iReturn;
        }
        /// <summary>
        /// [SET][_資料查詢/繪圖][LOAD][SQLite] 匯入歷史資料到圖表
        /// </summary>
        private void LoadHistoryDataToChart(string sTableName, ref List<Point> list_array, ref EnumerableDataSource<Point> enum_data, ref bool bShow)
        {
            // Reads one series for the selected record from the table named by sTableName. It sets
            // bShow from that row and hands the point count and the X/Y strings to
            // ConvertDBStringToPoint, which fills list_array and enum_data.
            SQLiteCommand cmd = new SQLiteCommand(Connection);
            cmd.Connection = Connection;
            // Both early returns leave list_array, enum_data and bShow unchanged, so the chart
            // keeps whatever it showed before.
            if ((ComboBoxItem)combo_Recorder.SelectedItem == null) return;
            string sItem = ((ComboBoxItem)combo_Recorder.SelectedItem).Content.ToString();
            //#若使用者點到第一列項目，則直接跳出return
            if (string.IsNullOrEmpty(sItem)) return;

            // A table name cannot be bound as a parameter, so sTableName is concatenated in. It
            // must name one of the series tables that SaveChartDataToDataBase writes, which all
            // have these four columns.
            cmd.CommandText = "select TotalCount, X_Position, Y_Position, CheckedToShow from " + sTableName + " where Deleted = '0' and StartTime=@StartTime";
            cmd.Parameters.AddWithValue("@StartTime", sItem);
            // These defaults survive when no row matches. Convert.ToBoolean(null) gives false, so
            // bShow becomes false, and ConvertDBStringToPoint receives a count of 0 with null X
            // and Y.
            int iPointCount = 0;
            object bShowLine = null;
            object sX_Position = null;
            object sY_Position = null;
            // SQLiteDataReader use "using" is to avoid the database is locked problem.
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                // As in getHistoryCountNumber, a duplicate StartTime means the values from the
                // last row returned are the ones kept.
                while (reader.Read())
                {
                    iPointCount = reader.GetInt32(0);
                    sX_Position = reader.GetString(1);
                    sY_Position = reader.GetString(2);
                    // CheckedToShow is read as a boolean from the truncated integer flag text
                    // written at save time, for example '1' for a flag of 1.
                    bShowLine = reader.GetBoolean(3);
                }
            }
            //提供狀態至所需圖表的CheckBox
            bShow = Convert.ToBoolean(bShowLine);
            //將目標地資料填入
            ConvertDBStringToPoint(ref list_array, ref enum_data, Convert.ToInt32(iPointCount), sX_Position, sY_Position);
        }
    }
}
