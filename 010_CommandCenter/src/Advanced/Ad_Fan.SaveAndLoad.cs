/*
 * Saves settings for fans 1 to 8 as hidden text files named SysFan{N}Value.fan in the
 * PELRAVEL\Command Center folder under MOTHERBOARD_VARIABLE.strWindir, and loads smart-mode curves
 * and manual speeds from a stream into the window's controls. The full savers for fans 4 to 8
 * replace a file with ten "key = value" entries. The manual savers for fans 1 to 8 rewrite only
 * the Mode and Manual Mode entries in place and write back the smart-mode tail that
 * ReadFanSmartLines pulls from the old file. LoadSmartValue and LoadManualValue pick the fan from
 * CurrentPage (61 to 68 for fans 1 to 8), push the parsed values into that fan's controls, and
 * finish by calling the matching full saver. Every writer reports failure with the m_msg3 resource
 * text and clears any cursor override.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls;

////////////////////////////////////////Operation on Sys Fan Configure Value Save////////////////////////////////////////
namespace CommandCenter.Advanced
{
    public partial class Ad_Fan : Window
    {
        /// <summary>
        /// Save Fan4Value
        /// </summary>
        private void SaveFan4Value()
        {
            // Deleting, creating and writing all happen inside this try, so a failure at any of
            // those steps goes to the message in the catch below.
            try
            {
                // The old file is deleted rather than overwritten because File.Create throws
                // UnauthorizedAccessException on an existing hidden file, and every save leaves
                // the file hidden.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan")) File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan");
                FileStream fs = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                // Each format string ends in \n and WriteLine adds its own line terminator, so
                // every entry is followed by an empty line. Mode is written as 1 when bsmart4page
                // is true and as 0 otherwise.
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart4page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan4SpeedValue));
                // The four unprefixed smart entries come first, followed by the four s-prefixed
                // ones. ReadFanSmartLines later takes everything from the first of these lines
                // onward, so all eight stay together as the tail that a manual save keeps.
                sw.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan4MinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan4MaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan4LowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan4HighTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan4sMinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan4sMaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan4sLowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan4sHighTempValue));
                // Closing the writer flushes its buffered text and also closes fs, so the
                // following fs.Close has nothing left to do.
                sw.Close();
                fs.Close();
            }
            catch
            {
                // On any failure the user sees the m_msg3 text from the window's resources, and
                // any cursor override in effect is removed so that the normal cursor comes back.
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // This step sits outside the try, so it runs even after a failed write whenever a file
            // exists. SetAttributes replaces the whole attribute set with Hidden alone.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan5Value
        /// </summary>
        private void SaveFan5Value()
        {
            try
            {
                // As with fan 4, the hidden file is removed first so that File.Create can make a
                // new one.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan")) File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan");
                FileStream fs = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                // Ten entries in the same order as fan 4, each followed by a blank line, taken
                // from the fan 5 fields.
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart5page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan5SpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan5MinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan5MaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan5LowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan5HighTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan5sMinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan5sMaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan5sLowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan5sHighTempValue));
                sw.Close();
                fs.Close();
            }
            catch
            {
                // The same failure handling as every other writer in this class: show the m_msg3
                // message, then reset the cursor.
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Hides the file whether or not the write above succeeded, as long as the file exists.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan6Value
        /// </summary>
        private void SaveFan6Value()
        {
            try
            {
                // The file is deleted before it is created again, because File.Create would reject
                // the hidden file left by an earlier save.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan")) File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan");
                FileStream fs = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                // Mode and Manual Mode come first and the eight smart entries follow, which is the
                // layout ReadFanSmartLines relies on.
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart6page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan6SpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan6MinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan6MaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan6LowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan6HighTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan6sMinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan6sMaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan6sLowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan6sHighTempValue));
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // After this, fan 6's file is hidden again, ready for the next delete-and-create or
            // in-place manual save.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan7Value
        /// </summary>
        private void SaveFan7Value()
        {
            try
            {
                // Same delete-then-create sequence, this time for fan 7's file.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan")) File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan");
                FileStream fs = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                // The fan 7 fields are written in the fixed order of Mode, Manual Mode, then the
                // eight smart entries.
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart7page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan7SpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan7MinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan7MaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan7LowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan7HighTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan7sMinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan7sMaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan7sLowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan7sHighTempValue));
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Hidden is applied last so that a later save still needs the delete step above before
            // it can call File.Create.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan8Value
        /// </summary>
        private void SaveFan8Value()
        {
            try
            {
                // Fan 8 follows the same delete-then-create sequence as fans 4 to 7.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan")) File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan");
                FileStream fs = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                // bsmart8page decides the Mode value, 1 or 0, and the speed and temperature fields
                // follow in the same order as the other fans.
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart8page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan8SpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan8MinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan8MaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan8LowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan8HighTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan8sMinSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan8sMaxSpeedValue));
                sw.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan8sLowTempValue));
                sw.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan8sHighTempValue));
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Hides fan 8's file after the try, whether or not an exception happened.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// The smart-mode lines a full save left in a fan file, from the first "SYS Smart Mode" on;
        /// empty when the file or the lines are missing.
        /// </summary>
        private static string ReadFanSmartLines(string sPath)
        {
            // A missing file yields an empty tail, so the first manual save for a fan writes only
            // its two entries.
            if (!File.Exists(sPath)) return "";
            // The file is read with Encoding.Default, the same encoding the writers use, so the
            // tail is written back in the encoding it was read in.
            string sOld = File.ReadAllText(sPath, System.Text.Encoding.Default);
            // For a file from a full save, the first match is the start of the MinSpeed entry. The
            // Mode and Manual Mode entries and their blank lines are dropped, and the eight smart
            // entries are returned. A file holding only Mode and Manual Mode gives -1 here and an
            // empty string.
            int iSmart = sOld.IndexOf("SYS Smart Mode");
            return iSmart >= 0 ? sOld.Substring(iSmart) : "";
        }

        /// <summary>
        /// Save Fan1ManuleValue
        /// </summary>
        private void SaveFan1ManuleValue()
        {
            // Reading the old tail also happens inside this try, so an unreadable file shows the
            // same message as a failed write.
            try
            {
                // OpenWrite opens or creates the file and works on the hidden file without
                // deleting it. The smart-mode lines of an earlier full save are written back
                // after the two entries, and the file ends there.
                string sRest = ReadFanSmartLines(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan");
                FileStream fs = File.OpenWrite(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                // The tail was read before the file was opened, so these two entries can overwrite
                // the start of the file without losing the smart lines it held.
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart1page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan1SpeedValue));
                sw.Write(sRest);
                // Flush pushes the writer's buffered text into fs, so fs.Position is the true end
                // of the new content when it is used on the next line.
                sw.Flush();
                // OpenWrite does not truncate. If the old file was 400 bytes and the new content
                // is 380, the last 20 old bytes would stay at the end without this SetLength.
                fs.SetLength(fs.Position);
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // The file is hidden again after the in-place rewrite, even if an exception was caught
            // above.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan2ManuleValue
        /// </summary>
        private void SaveFan2ManuleValue()
        {
            try
            {
                // As with fan 1, only Mode and Manual Mode are rewritten, and the smart-mode lines
                // follow them.
                string sRest = ReadFanSmartLines(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan");
                // OpenWrite is used here and not File.Create, so the existing hidden file is
                // opened as it is, without deleting it.
                FileStream fs = File.OpenWrite(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart2page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan2SpeedValue));
                sw.Write(sRest);
                sw.Flush();
                // Cuts off whatever bytes of the longer old content lie past the new end.
                fs.SetLength(fs.Position);
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Restores the Hidden attribute on fan 2's file.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan3ManuleValue
        /// </summary>
        private void SaveFan3ManuleValue()
        {
            try
            {
                // The smart-mode lines after the two entries are kept, as for fan 1.
                string sRest = ReadFanSmartLines(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan");
                // The file is opened without truncation, and the length is fixed after the flush
                // below.
                FileStream fs = File.OpenWrite(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart3page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan3SpeedValue));
                sw.Write(sRest);
                sw.Flush();
                // The same cut as for fans 1 and 2: the file ends right after the smart-mode tail.
                fs.SetLength(fs.Position);
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Hidden is reapplied on fan 3's file whether or not the rewrite succeeded.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan4ManuleValue
        /// </summary>
        private void SaveFan4ManuleValue()
        {
            try
            {
                // Unlike SaveFan4Value, this does not delete the file; it rewrites the two entries
                // and keeps the smart-mode lines after them.
                string sRest = ReadFanSmartLines(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan");
                // Opens the same file that SaveFan4Value deletes and creates again, so the two
                // savers share one layout.
                FileStream fs = File.OpenWrite(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart4page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan4SpeedValue));
                sw.Write(sRest);
                sw.Flush();
                // Without this cut, a shorter rewrite would leave fragments of the old entries
                // after the tail.
                fs.SetLength(fs.Position);
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Fan 4's file ends up hidden after either kind of save.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan5ManuleValue
        /// </summary>
        private void SaveFan5ManuleValue()
        {
            try
            {
                // The tail must be read before OpenWrite, because writing starts at byte 0 and
                // would overwrite the smart lines it holds.
                string sRest = ReadFanSmartLines(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan");
                // The speed written next comes from Fan5SpeedValue, and the mode from bsmart5page.
                FileStream fs = File.OpenWrite(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart5page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan5SpeedValue));
                sw.Write(sRest);
                sw.Flush();
                // Truncates at the end of the new text, after the flush on the line above.
                fs.SetLength(fs.Position);
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Reapplies Hidden to fan 5's file.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan6ManuleValue
        /// </summary>
        private void SaveFan6ManuleValue()
        {
            try
            {
                // The old smart-mode lines are taken from the file before it is opened for
                // writing.
                string sRest = ReadFanSmartLines(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan");
                FileStream fs = File.OpenWrite(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart6page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan6SpeedValue));
                sw.Write(sRest);
                sw.Flush();
                // Ends the file right after the tail, so no bytes of the old content remain.
                fs.SetLength(fs.Position);
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Fan 6's file is hidden again.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan6Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan7ManuleValue
        /// </summary>
        private void SaveFan7ManuleValue()
        {
            try
            {
                // Fan 7's smart tail is taken from the existing file, or is empty when there is no
                // file.
                string sRest = ReadFanSmartLines(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan");
                FileStream fs = File.OpenWrite(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart7page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan7SpeedValue));
                sw.Write(sRest);
                sw.Flush();
                // The length is set from the stream position, which is valid only after the flush
                // above.
                fs.SetLength(fs.Position);
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Hides fan 7's file after the rewrite.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan7Value.fan", FileAttributes.Hidden);
        }

        /// <summary>
        /// Save Fan8ManuleValue
        /// </summary>
        private void SaveFan8ManuleValue()
        {
            try
            {
                // The same tail-preserving rewrite as the other manual savers, here for fan 8.
                string sRest = ReadFanSmartLines(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan");
                FileStream fs = File.OpenWrite(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan");
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                sw.WriteLine(string.Format("SYS Mode = {0}\n", bsmart8page ? 1 : 0));
                sw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan8SpeedValue));
                sw.Write(sRest);
                sw.Flush();
                // Ends fan 8's file right after the new content.
                fs.SetLength(fs.Position);
                sw.Close();
                fs.Close();
            }
            catch
            {
                MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Fan 8's file is left hidden.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan")) File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan8Value.fan", FileAttributes.Hidden);
        }

        /////////////////////////////////////////////////////////////Operation on Sys Fan Configure Value Load////////////////////////////////////////////////////////////

        /// <summary>
        /// Load SysFan Smart Value According To Stream Fan
        /// </summary>
        private void LoadSmartValue(Stream st)
        {
            // Every parsed value starts at 0, so an entry missing from the stream counts as 0 in
            // the range checks below.
            string tmpValue = "";
            string tmpStr = "";
            int tmpMinSpeedValue = 0;
            int ttpsMinSpeedValue = 0;
            int ttpsMaxSpeedValue = 0;
            int tmpMaxSpeedValue = 0;
            int ttpLowTempValue = 0;
            int ttpsLowTempValue = 0;
            int ttpsHighTempValue = 0;
            int ttpHighTempValue = 0;

            /// Get fan speed and temperature
            StreamReader sr = new StreamReader(st, System.Text.Encoding.Default);
            // Reads to the end of the stream. Lines with no known key, such as empty lines, match
            // no branch and are skipped.
            while ((tmpValue = sr.ReadLine()) != null)
            {
                // Read sMinSpeed
                if (tmpValue.IndexOf("sMinSpeed") > -1)
                {
                    tmpStr = tmpValue.Replace("sMinSpeed =", "");
                    ttpsMinSpeedValue = (int)System.Convert.ToDouble(tmpStr);
                }
                // Read sMaxSpeed
                if (tmpValue.IndexOf("sMaxSpeed") > -1)
                {
                    tmpStr = tmpValue.Replace("sMaxSpeed =", "");
                    ttpsMaxSpeedValue = (int)System.Convert.ToDouble(tmpStr);
                }
                // Read MinSpeed
                if (tmpValue.IndexOf("MinSpeed") > -1 && tmpValue.IndexOf("sMinSpeed") == -1)
                {
                    // The enclosing test excludes lines containing sMinSpeed. sMinSpeed contains
                    // MinSpeed, so without the test one line would be read by both branches.
                    tmpStr = tmpValue.Replace("MinSpeed =", "");
                    tmpMinSpeedValue = (int)System.Convert.ToDouble(tmpStr);
                }
                // Read MaxSpeed
                if (tmpValue.IndexOf("MaxSpeed") > -1 && tmpValue.IndexOf("sMaxSpeed") == -1)
                {
                    // The same exclusion keeps sMaxSpeed lines out of the MaxSpeed value.
                    tmpStr = tmpValue.Replace("MaxSpeed =", "");
                    tmpMaxSpeedValue = (int)System.Convert.ToDouble(tmpStr);
                }
                // Read sLowTemp
                if (tmpValue.IndexOf("sLowTemp") > -1)
                {
                    tmpStr = tmpValue.Replace("sLowTemp =", "");
                    // Read before LowTemp, and the LowTemp branch below skips any line that
                    // contains sLowTemp.
                    ttpsLowTempValue = (int)System.Convert.ToDouble(tmpStr);
                }
                // Read sHighTemp
                if (tmpValue.IndexOf("sHighTemp") > -1)
                {
                    tmpStr = tmpValue.Replace("sHighTemp =", "");
                    ttpsHighTempValue = (int)System.Convert.ToDouble(tmpStr);
                }
                // Read LowTemp
                if (tmpValue.IndexOf("LowTemp") > -1 && tmpValue.IndexOf("sLowTemp") == -1)
                {
                    // Excludes sLowTemp lines for the same substring reason as the speed keys.
                    tmpStr = tmpValue.Replace("LowTemp =", "");
                    ttpLowTempValue = (int)System.Convert.ToDouble(tmpStr);
                }
                // Read HighTemp
                if (tmpValue.IndexOf("HighTemp") > -1 && tmpValue.IndexOf("sHighTemp") == -1)
                {
                    // Excludes sHighTemp lines, which also contain HighTemp.
                    tmpStr = tmpValue.Replace("HighTemp =", "");
                    ttpHighTempValue = (int)System.Convert.ToDouble(tmpStr);
                }
            }
            // Closing the reader also closes st, so the caller cannot read the stream again
            // afterwards.
            sr.Close();
            /// Check whether the value in range
            ttpsLowTempValue = ttpsLowTempValue > 100 ? 87 : ttpsLowTempValue < 0 ? 7 : ttpsLowTempValue;
            // This line and the one above replace out-of-range second-curve temperatures with
            // fixed values. Above 100 gives 87 for the low point and 93 for the high point; below
            // 0 gives 7 and 13.
            ttpsHighTempValue = ttpsHighTempValue > 100 ? 93 : ttpsHighTempValue < 0 ? 13 : ttpsHighTempValue;
            // sMinSpeed is first capped at sMaxSpeed and, only if it is not above it, raised to
            // MinSpeed. For example, sMin 80 with sMax 60 gives 60, and sMin 10 with Min 20 gives
            // 20.
            ttpsMinSpeedValue = ttpsMinSpeedValue > ttpsMaxSpeedValue ? ttpsMaxSpeedValue : ttpsMinSpeedValue < tmpMinSpeedValue ? tmpMinSpeedValue : ttpsMinSpeedValue;
            // Uses the already adjusted sMinSpeed: sMaxSpeed is capped at MaxSpeed, otherwise kept
            // at least sMinSpeed. Continuing the example with MaxSpeed 100, sMax stays 60.
            ttpsMaxSpeedValue = ttpsMaxSpeedValue > tmpMaxSpeedValue ? tmpMaxSpeedValue : ttpsMaxSpeedValue < ttpsMinSpeedValue ? ttpsMinSpeedValue : ttpsMaxSpeedValue;
            // Temperatures are moved 5 units inside their bound rather than onto it. sLow 70 with
            // sHigh 50 becomes 45, and sLow 20 with LowTemp 30 becomes 35.
            ttpsLowTempValue = ttpsLowTempValue > ttpsHighTempValue ? ttpsHighTempValue - 5 : ttpsLowTempValue < ttpLowTempValue ? ttpLowTempValue + 5 : ttpsLowTempValue;
            // Runs after the sLowTemp line and uses its new value. With HighTemp 90, sHigh 95
            // becomes 85. With sHigh 40 and an adjusted sLow of 45, sHigh becomes 50.
            ttpsHighTempValue = ttpsHighTempValue > ttpHighTempValue ? ttpHighTempValue - 5 : ttpsHighTempValue < ttpsLowTempValue ? ttpsLowTempValue + 5 : ttpsHighTempValue;
            /// Set Value
            switch (CurrentPage)
            {
                // Fan 1 positions the first pair of points before the second pair, while cases 62
                // to 68 set the second pair first. Every call passes the label "CPU" and two false
                // flags.
                case 61:
                    sSmartFanControl_sys1.SetPositionForMinValue(ttpLowTempValue, tmpMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys1.SetPositionForMaxValue(ttpHighTempValue, tmpMaxSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys1.SetPositionForMin_2Value(ttpsLowTempValue, ttpsMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys1.SetPositionForMax_2Value(ttpsHighTempValue, ttpsMaxSpeedValue, "CPU", false, false);
                    // SaveFan1Value runs after the control is moved, so it writes whatever the fan
                    // 1 fields hold at that moment.
                    SaveFan1Value();
                    break;

                // Fan 2 receives the same clamped values as every other page, with the second pair
                // of points set first.
                case 62:
                    sSmartFanControl_sys2.SetPositionForMin_2Value(ttpsLowTempValue, ttpsMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys2.SetPositionForMax_2Value(ttpsHighTempValue, ttpsMaxSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys2.SetPositionForMinValue(ttpLowTempValue, tmpMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys2.SetPositionForMaxValue(ttpHighTempValue, tmpMaxSpeedValue, "CPU", false, false);
                    // Writes fan 2's full file after its control has been updated.
                    SaveFan2Value();
                    break;

                // The same sequence for fan 3 and its control.
                case 63:
                    sSmartFanControl_sys3.SetPositionForMin_2Value(ttpsLowTempValue, ttpsMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys3.SetPositionForMax_2Value(ttpsHighTempValue, ttpsMaxSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys3.SetPositionForMinValue(ttpLowTempValue, tmpMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys3.SetPositionForMaxValue(ttpHighTempValue, tmpMaxSpeedValue, "CPU", false, false);
                    SaveFan3Value();
                    break;

                // Fan 4 ends with SaveFan4Value, which deletes and writes its file again.
                case 64:
                    sSmartFanControl_sys4.SetPositionForMin_2Value(ttpsLowTempValue, ttpsMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys4.SetPositionForMax_2Value(ttpsHighTempValue, ttpsMaxSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys4.SetPositionForMinValue(ttpLowTempValue, tmpMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys4.SetPositionForMaxValue(ttpHighTempValue, tmpMaxSpeedValue, "CPU", false, false);
                    SaveFan4Value();
                    break;

                // The same for fan 5: four point updates, then a full save.
                case 65:
                    sSmartFanControl_sys5.SetPositionForMin_2Value(ttpsLowTempValue, ttpsMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys5.SetPositionForMax_2Value(ttpsHighTempValue, ttpsMaxSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys5.SetPositionForMinValue(ttpLowTempValue, tmpMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys5.SetPositionForMaxValue(ttpHighTempValue, tmpMaxSpeedValue, "CPU", false, false);
                    SaveFan5Value();
                    break;

                // Fan 6 follows the same update-then-save pattern.
                case 66:
                    sSmartFanControl_sys6.SetPositionForMin_2Value(ttpsLowTempValue, ttpsMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys6.SetPositionForMax_2Value(ttpsHighTempValue, ttpsMaxSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys6.SetPositionForMinValue(ttpLowTempValue, tmpMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys6.SetPositionForMaxValue(ttpHighTempValue, tmpMaxSpeedValue, "CPU", false, false);
                    SaveFan6Value();
                    break;

                // Fan 7 follows the same update-then-save pattern.
                case 67:
                    sSmartFanControl_sys7.SetPositionForMin_2Value(ttpsLowTempValue, ttpsMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys7.SetPositionForMax_2Value(ttpsHighTempValue, ttpsMaxSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys7.SetPositionForMinValue(ttpLowTempValue, tmpMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys7.SetPositionForMaxValue(ttpHighTempValue, tmpMaxSpeedValue, "CPU", false, false);
                    SaveFan7Value();
                    break;


                // Fan 8 follows the same update-then-save pattern.
                case 68:
                    sSmartFanControl_sys8.SetPositionForMin_2Value(ttpsLowTempValue, ttpsMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys8.SetPositionForMax_2Value(ttpsHighTempValue, ttpsMaxSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys8.SetPositionForMinValue(ttpLowTempValue, tmpMinSpeedValue, "CPU", false, false);
                    sSmartFanControl_sys8.SetPositionForMaxValue(ttpHighTempValue, tmpMaxSpeedValue, "CPU", false, false);
                    SaveFan8Value();
                    break;
                // A CurrentPage outside 61 to 68 updates no control and writes no file.
                default:
                    break;
            }
        }

        /// <summary>
        /// Get Saved Manual Value According To Stream st
        /// </summary>
        private void LoadManualValue(Stream st)
        {
            /// Get manual fan mode speed value
            string tmpValue = "";
            string tmpStr = "";
            /// Read manual fan speed
            StreamReader sr = new StreamReader(st, System.Text.Encoding.Default);
            // Every line containing Speed sets the current fan's dial, so when several lines
            // match, the last one read wins.
            while ((tmpValue = sr.ReadLine()) != null)
            {
                // Read fan speed value
                if (tmpValue.IndexOf("Speed") > -1)
                {
                    tmpStr = tmpValue.Replace("Speed =", "");
                    switch (CurrentPage)
                    {
                        // Pages 61 to 68 map to dials manualcircle_Fan1 to manualcircle_Fan8, and
                        // each call passes true as its second argument.
                        case 61:
                            manualcircle_Fan1.SetValue((int)System.Convert.ToDouble(tmpStr), true);
                            break;

                        case 62:
                            manualcircle_Fan2.SetValue((int)System.Convert.ToDouble(tmpStr), true);
                            break;

                        case 63:
                            manualcircle_Fan3.SetValue((int)System.Convert.ToDouble(tmpStr), true);
                            break;

                        case 64:
                            manualcircle_Fan4.SetValue((int)System.Convert.ToDouble(tmpStr), true);
                            break;

                        case 65:
                            manualcircle_Fan5.SetValue((int)System.Convert.ToDouble(tmpStr), true);
                            break;

                        case 66:
                            manualcircle_Fan6.SetValue((int)System.Convert.ToDouble(tmpStr), true);
                            break;
                        case 67:
                            manualcircle_Fan7.SetValue((int)System.Convert.ToDouble(tmpStr), true);
                            break;
                        case 68:
                            manualcircle_Fan8.SetValue((int)System.Convert.ToDouble(tmpStr), true);
                            break;
                        // Other page values leave every dial unchanged but still reach the apply
                        // and fan-control steps below.
                        default:
                            break;
                    }
                }
            }
            // Closing the reader closes st as well.
            sr.Close();

            ///Apply UI
            System.Windows.Controls.Image btnApply = null;
            // The as cast yields null if Btn_Apply is missing from canvas_fan or is not an Image,
            // and that null is passed on to SetUIBtnStatus.
            btnApply = canvas_fan.FindName("Btn_Apply") as System.Windows.Controls.Image;
            // The apply label is disabled, the button status is set and bPressStatus is cleared
            // before the speed is sent to the board.
            Btn_Apply_Label.IsEnabled = false;
            SetUIBtnStatus(btnApply, 4, 3);
            bPressStatus = false;
            // Takes the text before the first % in the percentage label, so "75%" gives 75. The
            // label is read after the dial updates above. A label without % makes IndexOf return
            // -1 and Substring throw.
            int tmpSpeed = (int)System.Convert.ToDouble(label_Advanced_ManualPercentage.Content.ToString().Substring(0, label_Advanced_ManualPercentage.Content.ToString().IndexOf("%")));
            int tmpSpeed1 = 0;
            // Only exactly 100 and 75 get their own levels. Any other percentage, such as 60 or
            // 25, falls to level 2 and is stored as 50.
            switch (tmpSpeed)
            {
                case 100:
                    // The second argument is the level sent to sMB.setFanControl along with
                    // CurrentPage, and the third argument is 0 in every branch.
                    sMB.setFanControl(CurrentPage, 0, 0);
                    tmpSpeed1 = 100;
                    break;
                case 75:
                    sMB.setFanControl(CurrentPage, 1, 0);
                    tmpSpeed1 = 75;
                    break;
                // The stored speed is 50 here no matter what percentage was read.
                default://all other values
                    sMB.setFanControl(CurrentPage, 2, 0);
                    tmpSpeed1 = 50;
                    break;
            }
            // Only the fan matching CurrentPage gets the mapped speed and a full save.
            // setFanControl above has already run for any page value, including values outside 61
            // to 68.
            if (CurrentPage == 61)
            {
                Fan1SpeedValue = tmpSpeed1;
                // Writes the new speed into fan 1's full file together with its current smart
                // values.
                SaveFan1Value();
            }
            if (CurrentPage == 62)
            {
                Fan2SpeedValue = tmpSpeed1;
                SaveFan2Value();
            }
            if (CurrentPage == 63)
            {
                Fan3SpeedValue = tmpSpeed1;
                SaveFan3Value();
            }
            if (CurrentPage == 64)
            {
                // Fan 4 uses SaveFan4Value, which deletes and recreates its file.
                Fan4SpeedValue = tmpSpeed1;
                SaveFan4Value();
            }
            if (CurrentPage == 65)
            {
                Fan5SpeedValue = tmpSpeed1;
                SaveFan5Value();
            }
            if (CurrentPage == 66)
            {
                Fan6SpeedValue = tmpSpeed1;
                SaveFan6Value();
            }
            if (CurrentPage == 67)
            {
                // For fan 7, the mapped value replaces Fan7SpeedValue before the full save.
                Fan7SpeedValue = tmpSpeed1;
                SaveFan7Value();
            }
            if (CurrentPage == 68)
            {
                // Fan 8 takes the mapped speed and its file is written in full.
                Fan8SpeedValue = tmpSpeed1;
                SaveFan8Value();
            }
        }
    }
}
