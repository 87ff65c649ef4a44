/*
 * Shows a caption in a WPF text block whose background image switches among three picture files to
 * show the idle, hover, press and selected looks. The constructor sets the caption, layout and
 * mouse handlers, then picks the idle image. Each mouse handler and SetPressed build a pack URI
 * from MOTHERBOARD_VARIABLE.Image_Path and a file name, then assign a new ImageBrush. The bPressed
 * flag is the only state they share: only SetPressed writes it, and the handlers read it to pick
 * an image, so clicks by themselves never change whether the tag counts as selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// TagButton.xaml 的互動邏輯
    /// </summary>
    public partial class TagButton : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Button Pressing flag
        /// </summary>
        private bool bPressed;
        /// <summary>
        /// Constructor of Tagbutton object, and initializes all data members it has requested.
        /// </summary>
        /// <param name="sCaption">only label string data.</param>
        public TagButton(string sCaption)
        {
            // Must run first, because it creates textblock from the XAML and every later line
            // dereferences it.
            InitializeComponent();

            // A new tag starts unselected; after this only SetPressed changes the flag.
            bPressed = false;
            this.textblock.Text = sCaption;

            this.textblock.TextAlignment = TextAlignment.Center;
            // The 10-unit top padding pushes the caption down inside the background image.
            this.textblock.Padding = new Thickness(0, 10, 0, 0);
            this.textblock.VerticalAlignment = VerticalAlignment.Center;
             

            // The handlers hang on the text block rather than the whole control, so only the text
            // block's area reacts to the mouse.
            this.textblock.MouseLeftButtonUp += new MouseButtonEventHandler(textblock_MouseLeftButtonUp);
            this.textblock.MouseLeftButtonDown += new MouseButtonEventHandler(textblock_MouseLeftButtonDown);

            this.textblock.MouseEnter += new MouseEventHandler(textblock_MouseEnter);
            this.textblock.MouseLeave += new MouseEventHandler(textblock_MouseLeave);

            // All three named board types load the same tag_default.png. Any other mb_type value
            // falls to the empty default branch and keeps whatever background the XAML gives.
            switch (MOTHERBOARD_VARIABLE.mb_type)
            {                   
                    case SPECIAL_MB_TYPE.Common :                     

                        this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png")));            
                        break;

                    case SPECIAL_MB_TYPE.Gaming_MPower :                        
                      
                        this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png")));            
                        break;

                    case SPECIAL_MB_TYPE.Gaming_Series :                        
                       
                        this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png")));            
                        break;
            
                    default:
                        break;
            }

           

        }
        /// <summary>
        /// Sets the style of TextBlock
        /// </summary>
        /// <param name="style">TextBlock Style Type, For example)CaptionTextStyle</param>
        public void SetStyle(Style style)
        {
            // Replaces the whole text block style. Background is set here as a local value, which
            // outranks style setters, so a Background in the passed style does not show.
            this.textblock.Style = style;
        }
        /// <summary>
        /// Eventhandler, if the user releases.
        /// </summary>
        /// <param name="sender">common</param>
        /// <param name="e">common</param>
        private void textblock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ImageSource isBackground = null; 

            // Release does not touch bPressed. A selected tag goes back to the down image, and an
            // unselected one goes to the default image even though the pointer is still over it.
            if(this.bPressed == true)
            {
                isBackground = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_down.png"));                

                this.textblock.Background = new ImageBrush(isBackground); 
                     
            }
            else
            {
                // Unlike the constructor, this branch loads tag_default.png without checking
                // mb_type, so it applies to every board type.
                isBackground = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png"));

                this.textblock.Background = new ImageBrush(isBackground); 
            }                    
           
        }
        
        /// <summary>
        /// Eventhandler, if the user touches.
        /// </summary>
        /// <param name="sender">common</param>
        /// <param name="e">common</param>
        private void textblock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            ImageSource isBackground = null; 

            // Both branches load tag_down.png, so pressing shows the down image whether or not the
            // tag is selected.
            if(this.bPressed == true)
            {
                isBackground = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_down.png"));                

                this.textblock.Background = new ImageBrush(isBackground);                             
                     
            }
            else
            {
                isBackground = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_down.png"));            
                
                this.textblock.Background = new ImageBrush(isBackground); 

                           
            }
        }
        /// <summary>
        /// Eventhandler, only if the mouse enters the Tagbutton area. 
        /// </summary>
        /// <param name="sender">common</param>
        /// <param name="e">common</param>
        private void textblock_MouseEnter(object sender, MouseEventArgs e)
        {
            ImageSource isBackground = null; 

            // Both branches load tag_over.png, so hovering shows the over image even on a selected
            // tag; MouseLeave restores the down image for it.
            if(this.bPressed == true)
            {
                isBackground = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_over.png"));                

                this.textblock.Background = new ImageBrush(isBackground); 

                                   
                     
            }
            else
            {
                isBackground = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_over.png"));            
                
                this.textblock.Background = new ImageBrush(isBackground); 

                          
            }
        }

        /// <summary>
        /// Eventhandler, only if the mouse leaves the Tagbutton area. 
        /// If the button is pressed, image is displayed as down one. 
        /// </summary>
        /// <param name="sender">common</param>
        /// <param name="e">common</param>
        private void textblock_MouseLeave(object sender, MouseEventArgs e)
        {
            ImageSource isBackground = null; 

            // A selected tag returns to the down image when the pointer leaves.
            if(this.bPressed == true)
            {
                isBackground = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_down.png"));                

                this.textblock.Background = new ImageBrush(isBackground); 
                     
            }
            else
            {                

                // The switch has no default case, so for a board type outside these three the over
                // image stays in place after the pointer leaves.
                switch (MOTHERBOARD_VARIABLE.mb_type)
	            {
                    case SPECIAL_MB_TYPE.Common :
                        this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png")));            
                        break;

                    case SPECIAL_MB_TYPE.Gaming_MPower :                       
                      
                        this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png")));            
                        break;

                    case SPECIAL_MB_TYPE.Gaming_Series :                        
                       
                        this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png")));            
                        break;
		        }                                  
            }
        }
        
        /// <summary>
        /// if the button is turned off, this controls the image to display as default one.
        /// </summary>
        public void SetPressed(bool bRer)
        {
            ImageSource isBackground = null;

            // The flag is stored before the image changes so that later mouse handlers read the
            // new state. For example, after SetPressed(true), leaving the tag shows tag_down.png
            // rather than the default image.
            this.bPressed = bRer; 

            // True always shows the down image. False uses the same board-type switch as the
            // constructor, so an unlisted mb_type leaves the current background untouched.
            if(bRer == true)
            {
                 isBackground = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_down.png"));                

                this.textblock.Background = new ImageBrush(isBackground);
            }
            else
            {

                 switch (MOTHERBOARD_VARIABLE.mb_type)
	            {
                    case SPECIAL_MB_TYPE.Common :
                        this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png")));            
                        break;

                    case SPECIAL_MB_TYPE.Gaming_MPower :                       
                      
                        this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png")));            
                        break;

                    case SPECIAL_MB_TYPE.Gaming_Series :                        
                       
                        this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\tag_default.png")));            
                        break;
		        }    
            }
        }

    }
}
