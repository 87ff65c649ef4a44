/*
 * Builds part of the main window's interface in code: the page-navigation arrows, the bottom-right
 * resize grip, the page indicator bar and the CPU frequency page with its labels, tip icons,
 * numeric inputs and an optional "Show all" button. Each builder sizes and positions elements,
 * adds them to the BG canvas, BG_grid or canvas_CPUFrequency, and wires their mouse events to
 * handlers shared by many elements. Every image loads from a pack URI built from
 * MOTHERBOARD_VARIABLE.Image_Path plus a subfolder and file name. BuildLayout_PageBar reads
 * l_CurrentPage.Count, and BuildPage_CPUFreq reads CoreNo, so both values must be set before those
 * methods run.
 */
using System;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

using CommandCenter.Toolkit;
using Microsoft.Win32;
using System.Data.SQLite;


namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region build window


        /// <summary>
        /// Places two pairs of arrows. The large side arrows start with the next arrow on its
        /// default image and the previous arrow on its disabled image. The small arrows sit on the
        /// row at y=540 near the page bar.
        /// </summary>
        private void BuildLayout_LR_Arrow()
        {
            // next page / prev page              
            Btn_NextPage.Source = new BitmapImage(new System.Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\" + @"R-arrow_default.png"));
            // LowQuality is WPF's cheaper bitmap filtering mode, traded here for rendering speed
            // when the image is scaled.
            RenderOptions.SetBitmapScalingMode(Btn_NextPage, BitmapScalingMode.LowQuality);

            // All four arrows send their events to the same UIBtn_* handlers, so the Tag string
            // set here is the only per-button value those handlers receive.
            Btn_NextPage.Tag = "NextPage";
            Btn_NextPage.Width = 32;
            Btn_NextPage.Height = 50;
            
            this.BG.Children.Add(Btn_NextPage);
            // Left 968 plus width 32 puts the right edge at x=1000. Top 314 plus height 50 spans
            // y=314 to 364.
            Canvas.SetLeft(Btn_NextPage, 968);
            Canvas.SetTop(Btn_NextPage, 314);
            
            Btn_NextPage.MouseLeftButtonUp += this.UIBtn_MouseUp;
            Btn_NextPage.MouseLeftButtonDown += this.UIBtn_MouseDown;
            Btn_NextPage.MouseEnter += this.UIBtn_MouseEnter;
            Btn_NextPage.MouseLeave += this.UIBtn_MouseLeave;
            
            Btn_PrevPage.Source = new BitmapImage(new System.Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\" + @"L-arrow_disable.png"));
            RenderOptions.SetBitmapScalingMode(Btn_PrevPage, BitmapScalingMode.LowQuality);

            Btn_PrevPage.Tag = "PrevPage";
            Btn_PrevPage.Width = 32;
            Btn_PrevPage.Height = 50;
            
            this.BG.Children.Add(Btn_PrevPage);
            // This mirrors the next arrow at the opposite edge, x=0 to 32, with the same vertical
            // span.
            Canvas.SetLeft(Btn_PrevPage, 0);
            Canvas.SetTop(Btn_PrevPage, 314);

            Btn_PrevPage.MouseLeftButtonUp += this.UIBtn_MouseUp;
            Btn_PrevPage.MouseLeftButtonDown += this.UIBtn_MouseDown;
            Btn_PrevPage.MouseEnter += this.UIBtn_MouseEnter;
            Btn_PrevPage.MouseLeave += this.UIBtn_MouseLeave;

            // For the small arrows this method sets only the tag, z-order and position. Their
            // image and size are not set here.
            arrow_prev.Tag = "L";
            this.BG.Children.Add(arrow_prev);
            // Z-index 0 keeps these arrows below the page bar, which uses 50, wherever the two
            // overlap.
            Panel.SetZIndex(arrow_prev, 0);
            Canvas.SetLeft(arrow_prev, 140);
            Canvas.SetTop(arrow_prev, 540);

            arrow_prev.MouseLeftButtonUp += this.UIBtn_MouseUp;
            arrow_prev.MouseLeftButtonDown += this.UIBtn_MouseDown;
            arrow_prev.MouseEnter += this.UIBtn_MouseEnter;
            arrow_prev.MouseLeave += this.UIBtn_MouseLeave;
                        
            arrow_next.Tag = "R";
            this.BG.Children.Add(arrow_next);
            Panel.SetZIndex(arrow_next, 0);
            Canvas.SetLeft(arrow_next, 375);
            Canvas.SetTop(arrow_next, 540);

            arrow_next.MouseLeftButtonUp += this.UIBtn_MouseUp;
            arrow_next.MouseLeftButtonDown += this.UIBtn_MouseDown;
            arrow_next.MouseEnter += this.UIBtn_MouseEnter;
            arrow_next.MouseLeave += this.UIBtn_MouseLeave;
        }

        /// <summary>
        /// The resize grip is two stacked elements: a visible image on the BG canvas and an
        /// invisible thumb in BG_grid, both in the bottom-right corner. Both are 28x28.
        /// </summary>
        private void BuildLayout_ThumbRight()
        {
            Btn_SizeChange.Source = new BitmapImage(new System.Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\" + @"sizechange_default.png"));
            Btn_SizeChange.Tag = "SizeChange";
            Btn_SizeChange.Width = 28;
            Btn_SizeChange.Height = 28;
            
            this.BG.Children.Add(Btn_SizeChange);                 
            Panel.SetZIndex(Btn_SizeChange, 0);
            // Anchoring by right and bottom measures the offset from the canvas's far edges, so
            // the image stays in the corner when the canvas's size changes.
            Canvas.SetRight(Btn_SizeChange, 11);
            Canvas.SetBottom(Btn_SizeChange, 0);
                       
            thumbBottomRight.Tag = "SizeChange";
            thumbBottomRight.Name = "thumbBottomRight";
            thumbBottomRight.Width = 28;
            thumbBottomRight.Height = 28;
            // Opacity 0 hides the thumb but still lets WPF hit-test it, so the user sees the image
            // underneath while actually pressing the thumb.
            thumbBottomRight.Opacity = 0f;
            // BG_grid is a Grid, so the corner is set with alignment instead of Canvas offsets.
            thumbBottomRight.VerticalAlignment = VerticalAlignment.Bottom;
            thumbBottomRight.HorizontalAlignment = HorizontalAlignment.Right;
            thumbBottomRight.Cursor = Cursors.SizeNWSE;
            
            this.BG_grid.Children.Add(thumbBottomRight);

            // The Preview event tunnels, so this handler runs before the thumb's own left-button
            // handling.
            thumbBottomRight.PreviewMouseLeftButtonDown += this.thumb_PreviewMouseLeftButtonDown;
            thumbBottomRight.MouseEnter += this.thumbBottomRight_MouseEnter;
            thumbBottomRight.MouseLeave += this.thumbBottomRight_MouseLeave;
        }
                

        private void BuildLayout_PageBar()
        {
            // The page bar is built with one ellipse fewer than the entries in l_CurrentPage. For
            // example, 4 entries give 3 ellipses.
            pagebar = new PageBar(MOTHERBOARD_VARIABLE.page_now_color);
            pagebar.CreatePageEllipse(l_CurrentPage.Count - 1);
            pagebar.SelectPage(1);
            this.BG.Children.Add(pagebar);                        
            Canvas.SetLeft(pagebar, 410);
            Canvas.SetTop(pagebar, 550);
            // Z-index 50 draws the bar above the small arrows, which use 0.
            Panel.SetZIndex(pagebar, 50);
        }

       

        #endregion build window

        #region build page

        /// <summary>
        /// Lays out the CPU frequency page on a 468x398 canvas. The background image sits at y=48
        /// with height 349, so it ends at y=397, inside the canvas.
        /// </summary>
        private void BuildPage_CPUFreq()
        {
            canvas_CPUFrequency.Width = 468;
            canvas_CPUFrequency.Height = 398;
            // These canvas-level handlers, including the wheel, receive events from everything
            // added to this canvas that does not handle them first.
            canvas_CPUFrequency.MouseMove += this.canvas_MouseMove;
            canvas_CPUFrequency.MouseEnter += this.canvas_MouseEnter;
            canvas_CPUFrequency.MouseLeftButtonUp += this.Canvas_MouseUp;
            canvas_CPUFrequency.MouseLeftButtonDown += this.Canvas_MouseDown;
            canvas_CPUFrequency.MouseLeave += this.Canvas_MouseLeave;
            canvas_CPUFrequency.MouseWheel += this.Canvas_MouseWheel;

            //設定Label            
            Label label1 = new Label();
            // FindResource throws if no resource has this key. The "as" cast yields null if the
            // resource is not a Style.
            label1.Style = System.Windows.Application.Current.FindResource("Label_Mainpage_Title") as Style;
            label1.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            label1.VerticalContentAlignment = VerticalAlignment.Center;
            label1.HorizontalContentAlignment = HorizontalAlignment.Center;
            label1.Content = "CPU frequency";
            Canvas.SetLeft(label1, 0);
            Canvas.SetTop(label1, 0);            
            this.canvas_CPUFrequency.Children.Add(label1);

            Image_CPUFrequery_bg.Source = new BitmapImage(new System.Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"CPU Frequency\" + @"bg_s.png"));
            RenderOptions.SetBitmapScalingMode(Image_CPUFrequery_bg, BitmapScalingMode.LowQuality);
            Image_CPUFrequery_bg.Width = 465;
            Image_CPUFrequery_bg.Height = 349;
            Canvas.SetLeft(Image_CPUFrequery_bg, 0);
            Canvas.SetTop(Image_CPUFrequery_bg, 48);
            this.canvas_CPUFrequency.Children.Add(Image_CPUFrequery_bg);
            
            // Only the height of the core canvas is set here. It is not added to any parent in
            // this method.
            canvas_CPUFrequency_CPUCore.Height = 275;
                       
            Label label4 = new Label();
            label4.Width = 44;
            label4.Height = 30;
            label4.FontSize = 12;
            label4.FontWeight = FontWeights.Bold;
            label4.FontFamily = new FontFamily("Calibri");
            label4.VerticalContentAlignment = VerticalAlignment.Center;
            label4.HorizontalContentAlignment = HorizontalAlignment.Left;
            label4.Content = "Ratio";
            label4.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
            Canvas.SetLeft(label4, 4);
            // The Ratio row is at y=330 and the Base clock row at y=360. The tip icons and inputs
            // below use tops of 332–334 and 363–365 so they line up on these rows.
            Canvas.SetTop(label4, 330);
            this.canvas_CPUFrequency.Children.Add(label4);

            Label label5 = new Label();
            label5.Width = 120;
            label5.Height = 30;
            label5.FontSize = 12;
            label5.FontWeight = FontWeights.Bold;
            label5.FontFamily = new FontFamily("Calibri");
            label5.VerticalContentAlignment = VerticalAlignment.Center;
            label5.HorizontalContentAlignment = HorizontalAlignment.Left;
            label5.Content = "Base clock(MHz)";
            label5.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
            Canvas.SetLeft(label5, 4);
            Canvas.SetTop(label5, 360);
            this.canvas_CPUFrequency.Children.Add(label5);
                        
            // SetMotherboard runs on each tip icon before it is positioned and added.
            Image_Ratio_Tip.SetMotherboard();
            Canvas.SetLeft(Image_Ratio_Tip, 52);
            Canvas.SetTop(Image_Ratio_Tip, 334);            
            this.canvas_CPUFrequency.Children.Add(Image_Ratio_Tip);

            Image_BaseClk_Tip.SetMotherboard();
            Canvas.SetLeft(Image_BaseClk_Tip, 122);
            Canvas.SetTop(Image_BaseClk_Tip, 365);
            this.canvas_CPUFrequency.Children.Add(Image_BaseClk_Tip);

            //設定按鈕
            Image image1 = new Image();
            // Each keyin image is its own Image instance, because a WPF element can have only one
            // parent. A single instance could not be added twice.
            image1.Source = new BitmapImage(new System.Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Common\" + @"keyin.png"));
            image1.Width = 84;
            image1.Height = 23;
            Canvas.SetLeft(image1, 308);
            Canvas.SetTop(image1, 333);
            this.canvas_CPUFrequency.Children.Add(image1);

            Canvas.SetLeft(scrollnumber_Ratio, 77);
            Canvas.SetTop(scrollnumber_Ratio, 332);
            // Tab indexes 1 and 2 make keyboard focus move from the ratio input to the base clock
            // input.
            scrollnumber_Ratio.SetTextEdit_TabIndex(1);            
            this.canvas_CPUFrequency.Children.Add(scrollnumber_Ratio);

            Image image2 = new Image();
            image2.Source = new BitmapImage(new System.Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Common\" + @"keyin.png"));
            image2.Width = 84;
            image2.Height = 23;
            Canvas.SetLeft(image2, 372);
            Canvas.SetTop(image2, 365);
            this.canvas_CPUFrequency.Children.Add(image2);
                        
            Canvas.SetLeft(scrollnumber_Baseclk, 146);
            Canvas.SetTop(scrollnumber_Baseclk, 363);
            scrollnumber_Baseclk.SetTextEdit_TabIndex(2);
            this.canvas_CPUFrequency.Children.Add(scrollnumber_Baseclk);

            //show all tip enable
            if (CoreNo > 4)
            {
                // The "Show all" control is built only when CoreNo is above 4. With 4 or fewer
                // cores, neither element is added and no handlers are attached.
                Btn_ShowAll.Source = new BitmapImage(new System.Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\" + @"apply-save-load_default.png"));
                RenderOptions.SetBitmapScalingMode(Btn_ShowAll, BitmapScalingMode.LowQuality);
                Btn_ShowAll.Width = 88;
                Btn_ShowAll.Height = 20;
                this.canvas_CPUFrequency.Children.Add(Btn_ShowAll);
                Panel.SetZIndex(Btn_ShowAll, 10);
                Canvas.SetLeft(Btn_ShowAll, 377);
                Canvas.SetTop(Btn_ShowAll, 18);
                
                // The label, not the image, carries the Tag and the mouse handlers. The image at
                // y=18 is background for the text at y=13. Both use z-index 10, so the label,
                // added later, draws on top.
                Btn_ShowAll_Label.Tag = "ShowAll";
                Btn_ShowAll_Label.Content = "Show all";
                Btn_ShowAll_Label.Width = 88;
                Btn_ShowAll_Label.Height = 26;
                Btn_ShowAll_Label.FontSize = 14;
                Btn_ShowAll_Label.VerticalContentAlignment = VerticalAlignment.Top;
                Btn_ShowAll_Label.HorizontalContentAlignment = HorizontalAlignment.Center;
                Btn_ShowAll_Label.FontFamily = new FontFamily("Calibri");
                SolidColorBrush mySolidColorBrush = new SolidColorBrush();
                // ARGB 255,255,255,255 is opaque white text.
                mySolidColorBrush.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
                Btn_ShowAll_Label.Foreground = mySolidColorBrush;
                this.canvas_CPUFrequency.Children.Add(Btn_ShowAll_Label);
                Panel.SetZIndex(Btn_ShowAll_Label, 10);
                Canvas.SetLeft(Btn_ShowAll_Label, 377);
                Canvas.SetTop(Btn_ShowAll_Label, 13);

                // The label uses the UIBtnLabel_* handlers, not the UIBtn_* handlers that the
                // image arrows use.
                Btn_ShowAll_Label.MouseLeftButtonUp += this.UIBtnLabel_MouseUp;
                Btn_ShowAll_Label.MouseLeftButtonDown += this.UIBtnLabel_MouseDown;
                Btn_ShowAll_Label.MouseEnter += this.UIBtnLabel_MouseEnter;
                Btn_ShowAll_Label.MouseLeave += this.UIBtnLabel_MouseLeave;                
            }    
                      
        }

        

        #endregion build page
    }
}
