/*
 * Implements a WPF control that moves a marker image along a circular arc, in one of three styles.
 * Styles 1 and 3 snap to four or three fixed percentage stages, and style 2 maps 281 arc points
 * linearly onto a voltage range. The constructor builds the arc with CreateCirclePath, which for
 * styles 1 and 3 also fills the stage-index table, and then places the marker. Dragging, clicking,
 * leaving and the mouse wheel move the marker, update the shared fields iStage and iCurrentValue,
 * and set a per-style moved flag that callers read through getbMove. Styles 1 and 2 write text
 * straight into a Label resource on the MainWindow, while style 3 publishes its percentage through
 * the read-only MoveSYSCircle dependency property. In style 2, a value outside the warning range
 * turns the label red and can show a modal MessageBoxDlg, unless App.bCheckAgain is set or
 * mb.getMBID() returns one of a fixed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter
{
    /// <summary>
    /// 自己做ㄉ手動轉圈圈
    /// </summary>
    public partial class ManualCircle : UserControl
    {
        /// <summary>
        /// Stores the configuration, then builds the arc for the chosen style and sets the first
        /// marker position and text. iMiniNumber and iMaxNumber are integers scaled by 10 to the
        /// power iDotCount, so 8000 and 16000 with iDotCount 4 stand for 0.8 and 1.6. The warning
        /// limits are stored only for style 2 and are already in display units. iStyle must be 1, 2
        /// or 3; any other value builds no arc and leaves allowedWheelMarkerPositions null.
        /// </summary>
        public ManualCircle(CommandCenter.MB.Mainboard _mb, int iStyle, int iMiniNumber = 0, int iMaxNumber = 0, int iDotCount = 0, double _warningMin = 0, double _warningMax = 0, bool _bcpufan2 = false)
        {
            this.mb = _mb;
            this.iStyle = iStyle;
            this.iMiniNumber = iMiniNumber;
            this.iMaxNumber = iMaxNumber;
            this.iDotCount = iDotCount;
            this.bcpufan2 = _bcpufan2;
            this.sPath = CommandCenter.MOTHERBOARD_VARIABLE.Image_Path;
            // Picks the normal label foreground from mb_type. A type not listed here keeps the
            // default value of Color.
            switch (CommandCenter.MOTHERBOARD_VARIABLE.mb_type)
            {
                case SPECIAL_MB_TYPE.Common:
                    label_color = Color.FromArgb(255, 22, 118, 221);
                    break;
                case SPECIAL_MB_TYPE.Gaming_Series:
                    label_color = Color.FromArgb(255, 255, 255, 255);
                    break;
                case SPECIAL_MB_TYPE.Gaming_MPower:
                    label_color = Color.FromArgb(255, 255, 255, 0);
                    break;
            }
            // InitializeComponent creates the XAML-named Marker element, so it must run before the
            // switch below sets Marker.Source and places the marker.
            InitializeComponent();

            switch (iStyle)
            {
                case 1:
                    // The style 1 arc runs from 120 to 230 degrees inclusive, one point per
                    // degree, which gives 111 points.
                    this.iStartAngel = 120;
                    this.iEndAngel = 230;
                    this.Marker.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPUFan\\Manual\\Manual FanBall_default.png"));
                    Point center = new Point(92, 92);
                    // The radius is the smaller center coordinate minus 20, so 92 - 20 = 72 here.
                    double radius = (center.X < center.Y ? center.X : center.Y) - 20;

                    allowedWheelMarkerPositions = CreateCirclePath(center, radius, iStyle);

                    // The last point, index 110, equals ManualCircle4Stage[3], the 25% stage. This
                    // matches the default iStage of 3 and the label text set just below.
                    SetMarkerPosition(allowedWheelMarkerPositions.Last()); // Initial position

                    // Finds the main window by the last dot-separated segment of its ToString
                    // text. FindResource throws if the key is missing, and if no window matches,
                    // labelTemp stays null for this style.
                    foreach (Window win in Application.Current.Windows)
                    {
                        string[] wins = win.ToString().Split('.');
                        string winName = wins[wins.Length - 1];
                        if (winName == "MainWindow")
                        {
                            // bcpufan2 chooses which of the two percentage labels this instance
                            // drives, so two style 1 controls can each own a separate label in the
                            // same window.
                            if (bcpufan2)
                                labelTemp = (Label)win.FindResource("label_ManualPercentage2");
                            else
                                labelTemp = (Label)win.FindResource("label_ManualPercentage");
                            labelTemp.Content = "25%";
                            break;
                        }
                    }
                    break;
                case 2:
                    // The style 2 arc runs from 40 to 320 degrees inclusive: 281 points with
                    // indices 0 to iNum (280). Index 0 maps to the minimum value and index 280 to
                    // the maximum.
                    warningMin = _warningMin;
                    warningMax = _warningMax ;
                    this.iStartAngel = 40;
                    this.iEndAngel = 320;
                    this.Marker.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPUFan\\Manual\\Manual FanBall_default.png"));
                    Point center2 = new Point(92, 92);
                    double radius2 = (center2.X < center2.Y ? center2.X : center2.Y) - 20;

                    allowedWheelMarkerPositions = CreateCirclePath(center2, radius2, iStyle);

                    // Index 0 is the minimum, so the marker starts at the low end of the range.
                    SetMarkerPosition(allowedWheelMarkerPositions.First()); // Initial position
                    // This reduces to the minimum: max - ((max - min) * iNum) / iNum = min. For
                    // example, 16000 and 8000 with iDotCount 4 give 1.6 - 0.8 = 0.8.
                    this.iCurrentValue = iMaxNumber / Math.Pow(10.0, iDotCount) - (((iMaxNumber / Math.Pow(10.0, iDotCount)) - ((double)iMiniNumber / Math.Pow(10.0, iDotCount))) * iNum) / (iNum);
                    foreach (Window win in Application.Current.Windows)
                    {
                        string[] wins = win.ToString().Split('.');
                        string winName = wins[wins.Length - 1];
                        if (winName == "MainWindow")
                        {
                            labelTemp = (Label)win.FindResource("label_ManualCPUVoltage");
                            // Default text rule: values below 0.8 show Auto, and anything else
                            // shows four decimals, such as 1.2500.
                            labelTemp.Content = iCurrentValue < 0.8 ? "Auto" : iCurrentValue.ToString("#0.0000");
                            // When mb.SystemInfor(128, 0) returns the string compared here, the
                            // default rule is replaced. An MBID of 7900 or more shows Auto only at
                            // exactly 0, and a lower MBID only at exactly 1.1999. These are exact
                            // double comparisons, so nearby values print as numbers.
                            if (mb.SystemInfor(128, 0) == "AMD")
                                if (mb.getMBID() >= 7900)
                                    labelTemp.Content = iCurrentValue == 0 ? "Auto" : iCurrentValue.ToString("#0.0000");
                                else
                                    labelTemp.Content = iCurrentValue == 1.1999 ? "Auto" : iCurrentValue.ToString("#0.0000");
                            break;
                        }
                    }
                    break;
                case 3:
                    // The style 3 arc runs from 115 to 235 degrees inclusive, which gives 121
                    // points. Its stage indices are 0, 59 and 119.
                    this.iStartAngel = 115;
                    this.iEndAngel = 235;
                    this.Marker.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPUFan\\Manual\\Manual FanBall_default.png"));
                    Point center3 = new Point(92, 92);
                    double radius3 = (center3.X < center3.Y ? center3.X : center3.Y) - 20;

                    allowedWheelMarkerPositions = CreateCirclePath(center3, radius3, iStyle);

                    // The last point, index 120, lies one degree past the 50% stage point, index
                    // 119.
                    SetMarkerPosition(allowedWheelMarkerPositions.Last()); // Initial position

                    string sLabel = "50%";

                    // Style 3 reports its text through the MoveSYSCircle property, not through a
                    // window label.
                    UpdateUIRepresentation(sLabel);
                    break;
            }
        }

        /// <summary>
        /// Optional callback, invoked after each update of a read-only dependency property in this
        /// control. Its return value is discarded.
        /// </summary>
        public Func<object> CustomDataContextCallback
        {
            get { return customDataContextCallback; }
            set { customDataContextCallback = value; }
        }

        /// <summary>
        /// Reports whether the user moved this style's marker since the flag was last cleared with
        /// setbMove. Each style has its own flag, and both accessors touch only the one that
        /// matches iStyle.
        /// </summary>
        public bool getbMove()
        {
            switch (iStyle)
            {
                case 1:
                    return bFanMove;
                case 2:
                    return bCPUVolMove;
                case 3:
                    return bSysFanMove;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Lets a caller clear the moved flag for this style, for example after the value has been
        /// applied. An unknown style is ignored.
        /// </summary>
        public void setbMove(bool bvalue)
        {
            switch (iStyle)
            {
                case 1:
                    bFanMove = bvalue;
                    break;
                case 2:
                    bCPUVolMove = bvalue;
                    break;
                case 3:
                    bSysFanMove = bvalue;
                    break;
            }
        }
        
        /// <summary>
        /// Moves the control to a value set from code. For style 2, iValue is a voltage in display
        /// units. For styles 1 and 3 it is a percentage, and only the exact stage values act; any
        /// other value leaves marker, stage and label unchanged. bchangeUI only controls whether
        /// fan text is rewritten; style 2 always rewrites its label.
        /// </summary>
        public void SetValue(double iValue, bool bchangeUI = true)
        {
            switch (this.iStyle)
            {
                case 2:
                    #region CPU Voltage
                    // 自動找尋最接近的電壓值
                    List<string> tmpVoltage = new List<string>();
                    // The row name to search for depends on whether mb.SystemInfor(128, 0) returns
                    // the compared string.
                    string cpuVolItem = "CPU Core Voltage";
                    if (mb.SystemInfor(128, 0) == "AMD")
                        cpuVolItem = "CPU Voltage";
                    int pos = -1;
                    // Scans info rows 7 through 23 for the first whose name equals cpuVolItem. If
                    // none matches, pos stays -1, no snapping happens and the value is only
                    // clamped.
                    for (int i = 7; i <= 23; i++)
                    {
                        if (cpuVolItem == mb.SystemInfor(i, 0))
                        {
                            pos = i;
                            break;
                        }
                    }
                    if (pos != -1)
                    {
                        // getVolCount fills tmpVoltage with voltage strings for that row. The test
                        // below reads entry 1, so the list must hold at least two items.
                        mb.getVolCount(pos, ref tmpVoltage);
                        // Snaps to the nearest listed voltage only for nonzero values at or above
                        // entry 1; smaller values go straight to the clamp. OrderBy is stable, so
                        // on a tie in distance the earlier list entry wins.
                        if (iValue >= Convert.ToDouble(tmpVoltage[1]) && iValue != 0)
                        {
                            var dSortedList = tmpVoltage.OrderBy(p => GetVoltageDiscount(iValue.ToString(), p));
                            var dRes = dSortedList.First();
                            iValue = Convert.ToDouble(dRes);
                        }
                    }
                    // Clamps to the scaled bounds so that the index computed next stays within 0
                    // to iNum.
                    if (iValue < (((double)iMiniNumber) / Math.Pow(10d, (double)iDotCount)))
                    {
                        iValue = ((double)iMiniNumber) / Math.Pow(10d, (double)iDotCount);
                    }
                    else if (iValue > (((double)iMaxNumber) / Math.Pow(10d, (double)iDotCount)))
                    {
                        iValue = ((double)iMaxNumber) / Math.Pow(10d, (double)iDotCount);
                    }
                    // This inverts the index-to-value mapping: num = iNum - (max - v) * iNum /
                    // (max - min). With a range of 0.8 to 1.6 and v = 1.2, num = 280 - 0.4 * 280 /
                    // 0.8 = 140.
                    double num = iNum - ((((-iValue) + (iMaxNumber / Math.Pow(10d, (double)iDotCount))) * iNum) / ((iMaxNumber / Math.Pow(10d, (double)iDotCount)) - (iMiniNumber / Math.Pow(10d, (double)iDotCount))));
                    this.iCurrentValue = iValue;
                    // Rounds half to even, so 140.5 becomes 140. The same rounded index is stored
                    // in iStage, so later wheel steps start from this point.
                    SetMarkerPosition(allowedWheelMarkerPositions[(int)Math.Round(num, 0, MidpointRounding.ToEven)]);
                    iStage = (int)Math.Round(num, 0, MidpointRounding.ToEven);
                    foreach (Window win in Application.Current.Windows)
                    {
                        string[] wins = win.ToString().Split('.');
                        string winName = wins[wins.Length - 1];
                        if (winName == "MainWindow")
                        {
                            labelTemp = (Label)win.FindResource("label_ManualCPUVoltage");
                            labelTemp.Content = iCurrentValue < 0.8 ? "Auto" : iCurrentValue.ToString("#0.0000");
                            // Here the text override applies only to the five listed MBIDs, and
                            // other MBIDs use the 1.1999 rule. The drag, wheel and release paths
                            // instead test for an MBID of 7900 or more.
                            if (mb.SystemInfor(128, 0) == "AMD")
                                if (mb.getMBID() == 7900 || mb.getMBID() == 7903 || mb.getMBID() == 7910 || mb.getMBID() == 7974 || mb.getMBID() == 7992)
                                    labelTemp.Content = iCurrentValue == 0 ? "Auto" : iCurrentValue.ToString("#0.0000");
                                else
                                    labelTemp.Content = iCurrentValue == 1.1999 ? "Auto" : iCurrentValue.ToString("#0.0000");
                            // Warns when the value lies below warningMin or above warningMax. The
                            // listed MBIDs never get the red text or the dialog; they keep the
                            // normal colour.
                            if (iCurrentValue.CompareTo(warningMin) < 0 || iCurrentValue.CompareTo(warningMax) > 0)
                            {
                                if (!(mb.getMBID() == 7900 || mb.getMBID() == 7903 || mb.getMBID() == 7910 || mb.getMBID() == 7974 || mb.getMBID() == 7992))
                                {
                                    labelTemp.Foreground = System.Windows.Media.Brushes.Red;

                                    // App.bCheckAgain suppresses the dialog. ShowDialog blocks
                                    // until the dialog closes, so SetValue does not return before
                                    // then.
                                    if (!App.bCheckAgain)
                                    {
                                        string sMsg = string.Format("Not recommended {0:s}.", mb.SystemInfor(128, 0) == "AMD" ? "CPU Voltage" : "CPU Core Voltage");
                                        messageboxdlg = new MessageBoxDlg(sMsg, CommandCenter.MOTHERBOARD_VARIABLE.Image_Path, CommandCenter.MOTHERBOARD_VARIABLE.image_extension, 6);
                                        messageboxdlg.ShowDialog();
                                    }
                                }
                                else
                                    labelTemp.Foreground = new SolidColorBrush(label_color);
                            }
                            else
                                labelTemp.Foreground = new SolidColorBrush(label_color);
                            break;
                        }
                    }
                    break;
                    #endregion
                case 1:
                    #region CPU Fan
                    // Style 1 resolves its label first, because each stage branch below writes to
                    // it.
                    foreach (Window win in Application.Current.Windows)
                    {
                        string[] wins = win.ToString().Split('.');
                        string winName = wins[wins.Length - 1];
                        if (winName == "MainWindow")
                        {
                            if (bcpufan2)
                                labelTemp = (Label)win.FindResource("label_ManualPercentage2");
                            else
                                labelTemp = (Label)win.FindResource("label_ManualPercentage");
                            break;
                        }
                    }
                    // Maps 100, 75, 50 and 25 percent to iStage 0 to 3, which point at arc indices
                    // 0, 36, 73 and 110.
                    if (iValue == 100)
                    {
                        iStage = 0;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[0]]);
                        if (bchangeUI)
                            labelTemp.Content = "100%";
                    }
                    else if (iValue == 75)
                    {
                        iStage = 1;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[1]]);
                        if (bchangeUI)
                            labelTemp.Content = "75%";
                    }
                    else if (iValue == 50)
                    {
                        iStage = 2;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[2]]);
                        if (bchangeUI)
                            labelTemp.Content = "50%";
                    }
                    else if (iValue == 25)
                    {
                        iStage = 3;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[3]]);
                        if (bchangeUI)
                            labelTemp.Content = "25%";
                    }
                    break;
                    #endregion
                case 3:
                    #region SYS Fan
                    // Style 3 has three stages, at arc indices 0, 59 and 119. A value of 25
                    // matches no branch and is ignored.
                    if (iValue == 100)
                    {
                        iStage = 0;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[0]]);
                        if (bchangeUI)
                            UpdateUIRepresentation("100%");
                    }
                    else if (iValue == 75)
                    {
                        iStage = 1;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[1]]);
                        if (bchangeUI)
                            UpdateUIRepresentation("75%");
                    }
                    else if (iValue == 50)
                    {
                        iStage = 2;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[2]]);
                        if (bchangeUI)
                            UpdateUIRepresentation("50%");
                    }
                    break;
                    #endregion
            }
        }
        /// <summary>
        /// Returns the raw scaled bound, not the display value. Divide by 10 to the power
        /// GetDotValue() to get display units.
        /// </summary>
        public long GetMinValue()
        {
            return this.iMiniNumber;
        }
        public long GetMaxValue()
        {
            return this.iMaxNumber;
        }
        public long GetDotValue()
        {
            return this.iDotCount;
        }
        /// <summary>
        /// Builds one point per whole degree from iStartAngel to iEndAngel inclusive, so the list
        /// holds iEndAngel - iStartAngel + 1 points. Both fields must be set before the call, as
        /// the constructor does. For styles 1 and 3 it also writes the stage indices, which depend
        /// on the point count.
        /// </summary>
        private List<Point> CreateCirclePath(Point center, double radius, int iStyle)
        {
            List<Point> positions = new List<Point>();
            double i;
            switch (iStyle)
            {
                case 1:
                    #region CPU Fan
                    for (i = iStartAngel; i <= iEndAngel; i++)
                    {
                        // Uses standard math angles with y flipped for screen coordinates. 120
                        // degrees lands up and left of center, 180 degrees at the far left and 230
                        // degrees down and left. Index order therefore runs counterclockwise on
                        // screen, down the left side.
                        double angle = i * (Math.PI / 180);
                        double x = center.X + Math.Cos(angle) * radius;
                        double y = center.Y - Math.Sin(angle) * radius;
                        positions.Add(new Point(x, y));
                    }
                    // 4 stage for CPU Fan
                    ManualCircle4Stage[0] = 0;
                    // In integer math, 111 / 3 = 37, giving stage indices 0, 36, 73 and 110. The
                    // last one is the final arc point.
                    ManualCircle4Stage[1] = (positions.Count / 3) * 1 - 1;
                    ManualCircle4Stage[2] = (positions.Count / 3) * 2 - 1;
                    ManualCircle4Stage[3] = (positions.Count / 3) * 3 - 1;
                    break;
                    #endregion
                case 2:
                    #region CPU Voltage
                    for (i = iStartAngel; i <= iEndAngel; i++)
                    {
                        double angle = i * (Math.PI / 180);
                        // Uses a rotated mapping. 40 degrees lands below and left of center, 180
                        // degrees at the top and 320 degrees below and right. Rising index, and so
                        // rising value, therefore moves clockwise over the top.
                        double x = center.X - Math.Sin(angle) * radius;
                        double y = center.Y + Math.Cos(angle) * radius;
                        positions.Add(new Point(x, y));
                    }
                    break;
                    #endregion
                case 3:
                    #region SYS Fan
                    for (i = iStartAngel; i <= iEndAngel; i++)
                    {
                        double angle = i * (Math.PI / 180);
                        double x = center.X + Math.Cos(angle) * radius;
                        double y = center.Y - Math.Sin(angle) * radius;
                        positions.Add(new Point(x, y));
                    }

                    // In integer math, 121 / 2 = 60, giving stage indices 0, 59 and 119.
                    // ManualCircle4Stage[3] is not written for this style.
                    ManualCircle4Stage[0] = 0;
                    ManualCircle4Stage[1] = (positions.Count / 2) * 1 - 1;
                    ManualCircle4Stage[2] = (positions.Count / 2) * 2 - 1;
                    break;
                    #endregion
            }
            return positions;
        }
        private void SetMarkerPosition(Point closest)
        {
            // Margin is measured from the control's top-left corner, so subtracting half the
            // marker size centers the image on the point. This relies on Marker having explicit
            // Width and Height, since unset sizes are NaN.
            Marker.Margin = new Thickness(closest.X - (Marker.Width / 2), closest.Y - (Marker.Height / 2), 0, 0);
        }
        /// <summary>
        /// Euclidean distance, used to pick the arc point nearest the pointer.
        /// </summary>
        private double GetDistance(Point a, Point b)
        {
            double dX = a.X - b.X;
            double dY = a.Y - b.Y;
            return Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
        }
        /// <summary>
        /// Parses both strings as float using the current culture and returns the absolute
        /// difference. An entry equal to AUTO in any letter case counts as 0. Parsing throws if a
        /// string is not a number.
        /// </summary>
        private double GetVoltageDiscount(string a, string b)
        {
            if (b.ToUpper() == "AUTO")
                b = "0";
            float dA = float.Parse(a) - float.Parse(b);
            return Math.Sqrt(Math.Pow(dA, 2));
        }

        /// <summary>
        /// While a drag is active, snaps the marker to the nearest arc point on every move. For
        /// styles 1 and 3, iCurrentValue becomes the raw arc index, which the leave handler later
        /// maps to a stage. For style 2 it becomes the voltage.
        /// </summary>
        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            int pos = 0;
            if (!isDraggingMarker)
                return;
            if (isDraggingMarker)
            {
                Point position = e.GetPosition(this);
                // Finds the nearest point by sorting the whole arc, 111 to 281 points, on each
                // move event.
                Point closest = allowedWheelMarkerPositions.OrderBy(p => GetDistance(position, p)).First();
                SetMarkerPosition(closest);
                switch (iStyle)
                {
                    case 1:
                        bFanMove = true;
                        // Only style 1 turns on the apply button state here.
                        IsEnableApply(true);
                        this.iCurrentValue = allowedWheelMarkerPositions.IndexOf(closest);
                        break;
                    case 3:
                        bSysFanMove = true;
                        this.iCurrentValue = allowedWheelMarkerPositions.IndexOf(closest);
                        break;
                    case 2:
                        bCPUVolMove = true;
                        pos = allowedWheelMarkerPositions.IndexOf(closest);
                        iStage = pos;
                        // Index to value: value = max - (max - min) * (iNum - pos) / iNum. With a
                        // range of 0.8 to 1.6, pos 140 gives 1.6 - 0.8 * 140 / 280 = 1.2.
                        this.iCurrentValue = (iMaxNumber / Math.Pow(10.0, iDotCount)) - ((((iMaxNumber / Math.Pow(10.0, iDotCount)) - ((double)iMiniNumber / Math.Pow(10.0, iDotCount))) * (iNum - pos)) / (iNum));

                        foreach (Window win in Application.Current.Windows)
                        {
                            string[] wins = win.ToString().Split('.');
                            string winName = wins[wins.Length - 1];
                            if (winName == "MainWindow")
                            {
                                labelTemp = (Label)win.FindResource("label_ManualCPUVoltage");
                                labelTemp.Content = iCurrentValue < 0.8 ? "Auto" : iCurrentValue.ToString("#0.0000");

                                if (mb.SystemInfor(128, 0) == "AMD")
                                    if (mb.getMBID() >= 7900)
                                        labelTemp.Content = iCurrentValue == 0 ? "Auto" : iCurrentValue.ToString("#0.0000");
                                    else
                                        labelTemp.Content = iCurrentValue == 1.1999 ? "Auto" : iCurrentValue.ToString("#0.0000");

                                if (iCurrentValue.CompareTo(warningMin) < 0 || iCurrentValue.CompareTo(warningMax) > 0)
                                {
                                    if (!(mb.getMBID() == 7900 || mb.getMBID() == 7903 || mb.getMBID() == 7910 || mb.getMBID() == 7974 || mb.getMBID() == 7992))
                                    {
                                        labelTemp.Foreground = System.Windows.Media.Brushes.Red;
                                        // This dialog is modal, so the drag ends when it is
                                        // shown.
                                        if (!App.bCheckAgain)
                                        {
                                            string sMsg = string.Format("Not recommended {0:s}.", mb.SystemInfor(128, 0) == "AMD" ? "CPU Voltage" : "CPU Core Voltage");
                                            messageboxdlg = new MessageBoxDlg(sMsg, CommandCenter.MOTHERBOARD_VARIABLE.Image_Path, CommandCenter.MOTHERBOARD_VARIABLE.image_extension, 6);
                                            isDraggingMarker = false;
                                            messageboxdlg.ShowDialog();
                                        }
                                    }
                                    else
                                        labelTemp.Foreground = new SolidColorBrush(label_color);

                                }
                                else
                                {
                                    labelTemp.Foreground = new SolidColorBrush(label_color);
                                }
                                break;
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// When the pointer leaves during a drag, snaps to a stage using the last index stored by
        /// the move handler, then always ends the drag. For style 2 it only refreshes the label
        /// text and colour, and it never shows a dialog.
        /// </summary>
        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            Point position = e.GetPosition(this);
            Point closest = allowedWheelMarkerPositions.OrderBy(p => GetDistance(position, p)).Last();
            if (isDraggingMarker)
            {
                double pos;
                switch (iStyle)
                {
                    case 1:
                        #region CPU Fan
                        pos = iCurrentValue;
                        foreach (Window win in Application.Current.Windows)
                        {
                            string[] wins = win.ToString().Split('.');
                            string winName = wins[wins.Length - 1];
                            if (winName == "MainWindow")
                            {
                                if (bcpufan2)
                                    labelTemp = (Label)win.FindResource("label_ManualPercentage2");
                                else
                                    labelTemp = (Label)win.FindResource("label_ManualPercentage");
                                break;
                            }
                        }
                        // Style 1 thresholds use Count / 6 = 18. Indices below 18 give 100%, 19 to
                        // 53 give 75%, 55 to 89 give 50%, and above 90 give 25%. An index of
                        // exactly 18, 54 or 90 matches no branch and leaves the marker where it
                        // was dragged.
                        if (pos < (allowedWheelMarkerPositions.Count / 6))
                        {
                            iStage = 0;
                            SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[0]]);
                            labelTemp.Content = "100%";

                        }
                        else if (pos > (allowedWheelMarkerPositions.Count / 6) && pos < (allowedWheelMarkerPositions.Count / 6) * 3)
                        {
                            iStage = 1;
                            SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[1]]);
                            labelTemp.Content = "75%";

                        }
                        else if (pos > (allowedWheelMarkerPositions.Count / 6) * 3 && pos < (allowedWheelMarkerPositions.Count / 6) * 5)
                        {
                            iStage = 2;
                            SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[2]]);
                            labelTemp.Content = "50%";

                        }
                        else if (pos > (allowedWheelMarkerPositions.Count / 6) * 5)
                        {
                            iStage = 3;
                            SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[3]]);
                            labelTemp.Content = "25%";

                        }
                        break;
                        #endregion
                    case 2:
                        #region CPU Voltage
                        foreach (Window win in Application.Current.Windows)
                        {
                            string[] wins = win.ToString().Split('.');
                            string winName = wins[wins.Length - 1];
                            if (winName == "MainWindow")
                            {
                                labelTemp = (Label)win.FindResource("label_ManualCPUVoltage");
                                labelTemp.Content = iCurrentValue < 0.8 ? "Auto" : iCurrentValue.ToString("#0.0000");

                                if (mb.SystemInfor(128, 0) == "AMD")
                                    if (mb.getMBID() >= 7900)
                                        labelTemp.Content = iCurrentValue == 0 ? "Auto" : iCurrentValue.ToString("#0.0000");
                                    else
                                        labelTemp.Content = iCurrentValue == 1.1999 ? "Auto" : iCurrentValue.ToString("#0.0000");

                                // Same warning colour rule as the drag path, but without the
                                // dialog.
                                if (iCurrentValue.CompareTo(warningMin) < 0 || iCurrentValue.CompareTo(warningMax) > 0)
                                {
                                    if (!(mb.getMBID() == 7900 || mb.getMBID() == 7903 || mb.getMBID() == 7910 || mb.getMBID() == 7974 || mb.getMBID() == 7992))
                                        labelTemp.Foreground = System.Windows.Media.Brushes.Red;
                                    else
                                        labelTemp.Foreground = new SolidColorBrush(label_color);

                                }
                                else
                                {
                                    labelTemp.Foreground = new SolidColorBrush(label_color);
                                }
                                break;
                            }
                        }
                        break;
                        #endregion
                    case 3:
                        #region SYS Fan
                        pos = iCurrentValue;
                        // Style 3 thresholds use Count / 4 = 30. Below 30 gives 100%, 31 to 89
                        // gives 75%, and above 90 gives 50%. 30 and 90 match no branch.
                        if (pos < (allowedWheelMarkerPositions.Count / 4))
                        {
                            iStage = 0;
                            SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[0]]);
                            UpdateUIRepresentation("100%");

                        }
                        else if (pos > (allowedWheelMarkerPositions.Count / 4) && pos < (allowedWheelMarkerPositions.Count / 4) * 3)
                        {
                            iStage = 1;
                            SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[1]]);
                            UpdateUIRepresentation("75%");

                        }
                        else if (pos > (allowedWheelMarkerPositions.Count / 4) * 3)
                        {
                            iStage = 2;
                            SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[2]]);
                            UpdateUIRepresentation("50%");
                        }
                        break;
                        #endregion
                }
            }
            isDraggingMarker = false;
        }
        /// <summary>
        /// Ends any drag and snaps to the stage nearest the release point, even when no drag
        /// started, so a plain click on the arc also picks a stage. The fan styles set their moved
        /// flag only when a branch matches.
        /// </summary>
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            isDraggingMarker = false;
            Point position = e.GetPosition(this);
            Point closest = allowedWheelMarkerPositions.OrderBy(p => GetDistance(position, p)).First();
            int pos = allowedWheelMarkerPositions.IndexOf(closest);
            switch (iStyle)
            {
                case 1:
                    #region CPU Fan
                    foreach (Window win in Application.Current.Windows)
                    {
                        string[] wins = win.ToString().Split('.');
                        string winName = wins[wins.Length - 1];
                        if (winName == "MainWindow")
                        {
                            if (bcpufan2)
                                labelTemp = (Label)win.FindResource("label_ManualPercentage2");
                            else
                                labelTemp = (Label)win.FindResource("label_ManualPercentage");
                            break;
                        }
                    }
                    // Same Count / 6 thresholds as the leave handler, but applied to the index of
                    // the release point, not to the last dragged index.
                    if (pos < (allowedWheelMarkerPositions.Count / 6))
                    {
                        iStage = 0;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[0]]);
                        labelTemp.Content = "100%";
                        bFanMove = true;
                    }
                    else if (pos > (allowedWheelMarkerPositions.Count / 6) && pos < (allowedWheelMarkerPositions.Count / 6) * 3)
                    {
                        iStage = 1;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[1]]);
                        labelTemp.Content = "75%";
                        bFanMove = true;
                    }
                    else if (pos > (allowedWheelMarkerPositions.Count / 6) * 3 && pos < (allowedWheelMarkerPositions.Count / 6) * 5)
                    {
                        iStage = 2;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[2]]);
                        labelTemp.Content = "50%";
                        bFanMove = true;
                    }
                    else if (pos > (allowedWheelMarkerPositions.Count / 6) * 5)
                    {
                        iStage = 3;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[3]]);
                        labelTemp.Content = "25%";
                        bFanMove = true;
                    }
                    break;
                    #endregion
                case 2:
                    #region CPU Voltage
                    foreach (Window win in Application.Current.Windows)
                    {
                        string[] wins = win.ToString().Split('.');
                        string winName = wins[wins.Length - 1];
                        if (winName == "MainWindow")
                        {
                            labelTemp = (Label)win.FindResource("label_ManualCPUVoltage");
                            break;
                        }
                    }
                    // Style 2 shows iCurrentValue as last set by dragging, the wheel or SetValue.
                    // The release position does not change the value.
                    labelTemp.Content = iCurrentValue < 0.8 ? "Auto" : iCurrentValue.ToString("#0.0000");

                    if (mb.SystemInfor(128, 0) == "AMD")
                        if (mb.getMBID() >= 7900)
                            labelTemp.Content = iCurrentValue == 0 ? "Auto" : iCurrentValue.ToString("#0.0000");
                        else
                            labelTemp.Content = iCurrentValue == 1.1999 ? "Auto" : iCurrentValue.ToString("#0.0000");

                    if (iCurrentValue.CompareTo(warningMin) < 0 || iCurrentValue.CompareTo(warningMax) > 0)
                    {
                        if (!(mb.getMBID() == 7900 || mb.getMBID() == 7903 || mb.getMBID() == 7910 || mb.getMBID() == 7974 || mb.getMBID() == 7992))
                            labelTemp.Foreground = System.Windows.Media.Brushes.Red;
                        else
                            labelTemp.Foreground = new SolidColorBrush(label_color);

                    }
                    else
                    {
                        labelTemp.Foreground = new SolidColorBrush(label_color);
                    }
                    break;
                    #endregion
                case 3:
                    #region SYS Fan
                    // iStep is 121 / 4 = 30, so indices 30 and 90 match no branch and leave the
                    // marker in place.
                    int iStep = allowedWheelMarkerPositions.Count / 4;
                    if (pos < iStep)
                    {
                        iStage = 0;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[0]]);
                        UpdateUIRepresentation("100%");
                        bSysFanMove = true;
                    }
                    else if (pos > iStep && pos < iStep * 3)
                    {
                        iStage = 1;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[1]]);
                        UpdateUIRepresentation("75%");
                        bSysFanMove = true;
                    }
                    else if (pos > iStep * 3)
                    {
                        iStage = 2;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[2]]);
                        UpdateUIRepresentation("50%");
                        bSysFanMove = true;
                    }
                    break;
                    #endregion
            }
        }
        /// <summary>
        /// Pressing the marker swaps in the pressed image and starts a drag. Only this handler sets
        /// isDraggingMarker to true.
        /// </summary>
        private void Marker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Marker.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPUFan\\Manual\\Manual FanBall_down.png"));
            isDraggingMarker = true;
        }
        /// <summary>
        /// These three handlers only swap the marker image for pressed, hover and normal states.
        /// </summary>
        private void Marker_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Marker.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPUFan\\Manual\\Manual FanBall_default.png"));
        }
        private void Marker_MouseEnter(object sender, MouseEventArgs e)
        {
            Marker.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPUFan\\Manual\\Manual FanBall_over.png"));
        }
        private void Marker_MouseLeave(object sender, MouseEventArgs e)
        {
            Marker.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPUFan\\Manual\\Manual FanBall_default.png"));
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// Each wheel notch moves one step: one stage for the fan styles, one arc index for style
        /// 2. A positive Delta raises the fan percentage and the voltage. Zero or negative Delta
        /// goes to the else branch.
        /// </summary>
        private void UserControl_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta > 0)
            {
                switch (iStyle)
                {
                    case 1:
                        #region CPU Fan
                        bFanMove = true;
                        foreach (Window win in Application.Current.Windows)
                        {
                            string[] wins = win.ToString().Split('.');
                            string winName = wins[wins.Length - 1];
                            if (winName == "MainWindow")
                            {
                                if (bcpufan2)
                                    labelTemp = (Label)win.FindResource("label_ManualPercentage2");
                                else
                                    labelTemp = (Label)win.FindResource("label_ManualPercentage");
                                break;
                            }
                        }
                        // Wheel up lowers iStage toward 0, so 100 - iStage * 25 climbs. For
                        // example, stage 2 (50%) becomes stage 1 (75%), and stage 0 stays at 100%.
                        if (iStage > 0)
                            iStage--;
                        else
                            iStage = 0;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[iStage]]);
                        labelTemp.Content = (100 - iStage * 25) + "%";
                        break;
                        #endregion
                    case 2:
                        #region CPU Voltage
                        // The index rises by one, up to iNum. With a range of 0.8 to 1.6, each
                        // notch adds 0.8 / 280, about 0.00286.
                        if (iStage < iNum)
                            iStage++;
                        else
                            iStage = iNum;
                        bCPUVolMove = true;
                        SetMarkerPosition(allowedWheelMarkerPositions[iStage]);
                        // For distinct arc points, IndexOf on the point just chosen returns iStage
                        // itself.
                        int i = allowedWheelMarkerPositions.IndexOf(allowedWheelMarkerPositions[iStage]);
                        this.iCurrentValue = (iMaxNumber / Math.Pow(10.0, iDotCount)) - ((((iMaxNumber / Math.Pow(10.0, iDotCount)) - ((double)iMiniNumber / Math.Pow(10.0, iDotCount))) * (iNum - i)) / (iNum));
                        foreach (Window win in Application.Current.Windows)
                        {
                            string[] wins = win.ToString().Split('.');
                            string winName = wins[wins.Length - 1];
                            if (winName == "MainWindow")
                            {
                                labelTemp = (Label)win.FindResource("label_ManualCPUVoltage");
                                labelTemp.Content = iCurrentValue < 0.8 ? "Auto" : iCurrentValue.ToString("#0.0000");

                                if (mb.SystemInfor(128, 0) == "AMD")
                                    if (mb.getMBID() >= 7900)
                                        labelTemp.Content = iCurrentValue == 0 ? "Auto" : iCurrentValue.ToString("#0.0000");
                                    else
                                        labelTemp.Content = iCurrentValue == 1.1999 ? "Auto" : iCurrentValue.ToString("#0.0000");
                                if (iCurrentValue.CompareTo(warningMin) < 0 || iCurrentValue.CompareTo(warningMax) > 0)
                                {
                                    if (!(mb.getMBID() == 7900 || mb.getMBID() == 7903 || mb.getMBID() == 7910 || mb.getMBID() == 7974 || mb.getMBID() == 7992))
                                    {
                                        labelTemp.Foreground = System.Windows.Media.Brushes.Red;
                                        if (!App.bCheckAgain)
                                        {
                                            // bshow stops the dialog from reappearing on each
                                            // further notch while the value stays out of range. It
                                            // is cleared when ReturnValue() is 1, or below when
                                            // the value comes back into range.
                                            if (!bshow)
                                            {
                                                bshow = true;
                                                string sMsg = string.Format("Not recommended {0:s}.", mb.SystemInfor(128, 0) == "AMD" ? "CPU Voltage" : "CPU Core Voltage");
                                                messageboxdlg = new MessageBoxDlg(sMsg, CommandCenter.MOTHERBOARD_VARIABLE.Image_Path, CommandCenter.MOTHERBOARD_VARIABLE.image_extension, 6);
                                                messageboxdlg.ShowDialog();
                                                if (messageboxdlg.ReturnValue() == 1)
                                                {
                                                    bshow = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                        labelTemp.Foreground = new SolidColorBrush(label_color);

                                }
                                else
                                {
                                    labelTemp.Foreground = new SolidColorBrush(label_color);
                                    // Once the value is back in range, closes the last dialog if
                                    // one was ever created and re-arms the warning.
                                    if (messageboxdlg != null)
                                    {
                                        messageboxdlg.Close();
                                        bshow = false;
                                    }
                                }
                                break;
                            }
                        }
                        break;
                        #endregion
                    case 3:
                        #region SYS Fan
                        bSysFanMove = true;
                        // Style 3 wheel up lowers iStage toward 0, showing 50, 75 and then 100
                        // percent. From the starting value of 3, one notch gives stage 2, which
                        // shows 50%.
                        if (iStage > 0)
                            iStage = iStage - 1;
                        else
                            iStage = 0;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[iStage]]);
                        UpdateUIRepresentation((100 - iStage * 25) + "%");
                        break;
                        #endregion
                }
            }
            else
            {
                switch (iStyle)
                {
                    case 1:
                        #region CPU Fan
                        bFanMove = true;
                        foreach (Window win in Application.Current.Windows)
                        {
                            string[] wins = win.ToString().Split('.');
                            string winName = wins[wins.Length - 1];
                            if (winName == "MainWindow")
                            {
                                if (bcpufan2)
                                    labelTemp = (Label)win.FindResource("label_ManualPercentage2");
                                else
                                    labelTemp = (Label)win.FindResource("label_ManualPercentage");
                                break;
                            }
                        }
                        // Wheel down raises iStage up to 3, so the text steps through 100, 75, 50
                        // and 25 percent.
                        if (iStage < 3)
                            iStage = iStage + 1;
                        else
                            iStage = 3;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[iStage]]);
                        labelTemp.Content = (100 - iStage * 25) + "%";
                        break;
                        #endregion
                    case 2:
                        #region CPU Voltage
                        // The index falls by one, down to 0, which is the minimum value.
                        if (iStage > 0)
                            iStage = iStage - 1;
                        else
                            iStage = 0;
                        bCPUVolMove = true;
                        SetMarkerPosition(allowedWheelMarkerPositions[iStage]);
                        int i = allowedWheelMarkerPositions.IndexOf(allowedWheelMarkerPositions[iStage]);
                        this.iCurrentValue = (iMaxNumber / Math.Pow(10.0, iDotCount)) - ((((iMaxNumber / Math.Pow(10.0, iDotCount)) - ((double)iMiniNumber / Math.Pow(10.0, iDotCount))) * (iNum - i)) / (iNum));
                        foreach (Window win in Application.Current.Windows)
                        {
                            string[] wins = win.ToString().Split('.');
                            string winName = wins[wins.Length - 1];
                            if (winName == "MainWindow")
                            {
                                labelTemp = (Label)win.FindResource("label_ManualCPUVoltage");
                                labelTemp.Content = iCurrentValue < 0.8 ? "Auto" : iCurrentValue.ToString("#0.0000");

                                if (mb.SystemInfor(128, 0) == "AMD")
                                    if (mb.getMBID() >= 7900)
                                        labelTemp.Content = iCurrentValue == 0 ? "Auto" : iCurrentValue.ToString("#0.0000");
                                    else
                                        labelTemp.Content = iCurrentValue == 1.1999 ? "Auto" : iCurrentValue.ToString("#0.0000");
                                if (iCurrentValue.CompareTo(warningMin) < 0 || iCurrentValue.CompareTo(warningMax) > 0)
                                {
                                    if (!(mb.getMBID() == 7900 || mb.getMBID() == 7903 || mb.getMBID() == 7910 || mb.getMBID() == 7974 || mb.getMBID() == 7992))
                                    {
                                        labelTemp.Foreground = System.Windows.Media.Brushes.Red;
                                        if (!App.bCheckAgain)
                                        {
                                            if (!bshow)
                                            {
                                                bshow = true;
                                                string sMsg = string.Format("Not recommended {0:s}.", mb.SystemInfor(128, 0) == "AMD" ? "CPU Voltage" : "CPU Core Voltage");
                                                messageboxdlg = new MessageBoxDlg(sMsg, CommandCenter.MOTHERBOARD_VARIABLE.Image_Path, CommandCenter.MOTHERBOARD_VARIABLE.image_extension, 6);
                                                messageboxdlg.ShowDialog();
                                                if (messageboxdlg.ReturnValue() == 1)
                                                {
                                                    bshow = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                        labelTemp.Foreground = new SolidColorBrush(label_color);

                                }
                                else
                                {
                                    labelTemp.Foreground = new SolidColorBrush(label_color);
                                    if (messageboxdlg != null)
                                    {
                                        messageboxdlg.Close();
                                        bshow = false;
                                    }
                                }
                                break;
                            }
                        }
                        break;
                        #endregion
                    case 3:
                        #region SYS Fan
                        bSysFanMove = true;
                        // Capped at 2 because style 3 has only three stages, so the text never
                        // goes below 50%.
                        if (iStage < 2)
                            iStage = iStage + 1;
                        else
                            iStage = 2;
                        SetMarkerPosition(allowedWheelMarkerPositions[ManualCircle4Stage[iStage]]);
                        UpdateUIRepresentation((100 - iStage * 25) + "%");
                        break;
                        #endregion
                }
            }
        }
        /// <summary>
        /// Read-only dependency property that carries the style 3 percentage text for bindings.
        /// Only UpdateUIRepresentation writes it, through the private key.
        /// </summary>
        public string MoveSYSCircle { get { return (string)GetValue(MoveSYSCircleProperty); } }
        private static readonly DependencyPropertyKey MoveSYSCirclePropertyKey =
                                    DependencyProperty.RegisterReadOnly(
                                    "MoveSYSCircle",
                                    typeof(string),
                                    typeof(ManualCircle),
                                    new PropertyMetadata(""));
        public static readonly DependencyProperty MoveSYSCircleProperty = MoveSYSCirclePropertyKey.DependencyProperty;
        /// <summary>
        /// Writes the text, then calls customDataContextCallback if one is set and discards the
        /// result.
        /// </summary>
        private void UpdateUIRepresentation(string sPercentage)
        {
            SetValue(MoveSYSCirclePropertyKey, sPercentage);
            object customValue = customDataContextCallback != null ? customDataContextCallback() : null;
        }
        /// <summary>
        /// Read-only flag for the apply button state. It is written only through IsEnableApply.
        /// </summary>
        public bool EnableApplyBtn { get { return (bool)GetValue(EnableApplyBtnProperty); } }
        private static readonly DependencyPropertyKey EnableApplyBtnPropertyKey =
                                    DependencyProperty.RegisterReadOnly(
                                    "EnableApplyBtn",
                                    typeof(bool),
                                    typeof(ManualCircle),
                                    new PropertyMetadata(false));
        public static readonly DependencyProperty EnableApplyBtnProperty = EnableApplyBtnPropertyKey.DependencyProperty;
        public void IsEnableApply(bool bAble)
        {
            SetValue(EnableApplyBtnPropertyKey, bAble);
            object customValue = customDataContextCallback != null ? customDataContextCallback() : null;
        }

        #region private Value

        /// <summary>
        /// Arc indices of the fan stages, looked up by iStage. CreateCirclePath fills four entries
        /// for style 1 and three for style 3.
        /// </summary>
        int[] ManualCircle4Stage = new int[4];
        /// <summary>
        /// Inclusive degree range of the arc. The constructor overwrites both values per style
        /// before building the arc.
        /// </summary>
        int iStartAngel = 0;
        int iEndAngel = 360;

        /// <summary>
        /// Value bounds stored as integers scaled by 10 to the power iDotCount.
        /// </summary>
        int iMiniNumber = 0;
        int iMaxNumber = 100;
        int iDotCount = 0;
        int iStyle = 1;

        /// <summary>
        /// Last arc index for style 2. 40 to 320 degrees gives 281 points, with indices 0 to 280.
        /// </summary>
        int iNum = 280;
        /// <summary>
        /// Style 2 voltage in display units. For styles 1 and 3, the arc index of the last drag
        /// position.
        /// </summary>
        double iCurrentValue = 0;

        string sPath;
        /// <summary>
        /// Label resource last fetched from MainWindow. Most handlers fetch it again before
        /// writing.
        /// </summary>
        Label labelTemp = null;
        /// <summary>
        /// Current step: 0 to 3 for style 1, 0 to 2 for style 3, or an arc index from 0 to iNum for
        /// style 2.
        /// </summary>
        int iStage = 3;

        CommandCenter.MB.Mainboard mb = null;

        private List<Point> allowedWheelMarkerPositions;
        private bool isDraggingMarker = false;
        /// <summary>
        /// Moved flags, one per style. User input sets them, getbMove reads them and setbMove
        /// clears them.
        /// </summary>
        bool bFanMove = false;
        bool bSysFanMove = false;
        bool bCPUVolMove = false;

        /// <summary>
        /// Style 2 warning range in display units. Values outside it get red text unless the MBID
        /// is in the exempt list.
        /// </summary>
        double warningMin = 0, warningMax = 0;
        bool bcpufan2 = false;

        /// <summary>
        /// True while a wheel-triggered warning is considered shown, so further notches skip the
        /// dialog.
        /// </summary>
        bool bshow = false;

        /// <summary>
        /// Last warning dialog created, kept so the wheel handler can close it when the value comes
        /// back into range.
        /// </summary>
        MessageBoxDlg messageboxdlg = null;

        /// <summary>
        /// Normal label foreground chosen in the constructor from mb_type, used whenever the
        /// warning colour is not applied.
        /// </summary>
        private Color label_color;

        #endregion

        Func<object> customDataContextCallback = null;
    }
}
