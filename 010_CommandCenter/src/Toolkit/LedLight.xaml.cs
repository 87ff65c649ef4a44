/*
 * Draws a round LED indicator whose four filled shapes and radial-gradient border change color
 * according to a style number. The constructor builds one RadialGradientBrush with two black stops
 * and assigns it to the border. SetColor later replaces the stops in that same brush and reassigns
 * it, so grad1 and grad2 always refer to the stops currently in use.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;


namespace CommandCenter.Toolkit
{
    /// <summary>
    /// LedLight.xaml 的互動邏輯
    /// </summary>
    public partial class LedLight : UserControl
    {
        private GradientStop grad1 = null;
        private GradientStop grad2 = null;
        /// <summary>
        /// A single brush instance is reused for the border, so changing color only swaps its stops
        /// instead of creating a new brush.
        /// </summary>
        private RadialGradientBrush redial = new RadialGradientBrush();
        public LedLight()
        {
            InitializeComponent();
            this.grad1 = new GradientStop(Color.FromArgb(255, 0x00, 0, 0),0.0); 
            this.grad2 = new GradientStop(Color.FromArgb(255, 0x00, 0, 0),1.2); 

            this.redial.GradientStops.Add(grad1); 
            this.redial.GradientStops.Add(grad2); 
            this.border.BorderBrush = redial; 
        }

        /// <summary>
        /// Style 0 is the gray set with an all-black border, style 1 the blue set with a
        /// blue-to-black border, and style 2 the red set with a red-to-black border; any other
        /// value changes nothing. The outer stop sits past offset 1.0 (1.2, or 1.5 for style 1), so
        /// the brush edge shows a color partway between the two stops rather than full black.
        /// </summary>
        public void SetColor(int iStyle)
        {
         
            switch (iStyle)
            {
                case 2:
                    p1.Fill = new SolidColorBrush(Color.FromArgb(255, 0xFF, 0x3A, 0x3A));
                    p2_1.Fill = new SolidColorBrush(Color.FromArgb(255, 0xFF, 0x76, 0x76));
                    p2_2.Fill = new SolidColorBrush(Color.FromArgb(255, 0xFF, 0xB9, 0xB9)); 
                    p3.Fill = new SolidColorBrush(Color.FromArgb(255, 0xFF, 0xFF, 0xFF));

                    this.grad1 = new GradientStop(Color.FromArgb(255, 0xFF, 0x00, 0), 0.0); 
                    this.grad2 = new GradientStop(Color.FromArgb(255, 0x00, 0x00, 0), 1.2);
                    // The existing GradientStops collection is cleared before the new stops are
                    // added, so earlier stops do not stay in the brush.
                    this.redial.GradientStops.Clear();
                    this.redial.GradientStops.Add(grad1); 
                    this.redial.GradientStops.Add(grad2); 
                    this.border.BorderBrush = redial; 
               

                    break;
                case 0:
                    
                    p1.Fill = new SolidColorBrush(Color.FromArgb(255, 0x2E, 0x2E, 0x2E));
                    p2_1.Fill = new SolidColorBrush(Color.FromArgb(255,0x4D,0x4D,0x4D));
                    p2_2.Fill = new SolidColorBrush(Color.FromArgb(255, 0x6B, 0x6B, 0x6B));  
                    p3.Fill = new SolidColorBrush(Color.FromArgb(255, 0x99, 0x99, 0x99));
                    this.redial.GradientStops.Clear();

                    this.grad1 = new GradientStop(Color.FromArgb(255, 0x00, 0, 0), 0.0); 
                    this.grad2 = new GradientStop(Color.FromArgb(255, 0x00, 0, 0), 1.2); 
                    this.redial.GradientStops.Add(grad1); 
                    this.redial.GradientStops.Add(grad2); 
                    this.border.BorderBrush = redial; 
                

                    break;
                case 1:

                    p1.Fill = new SolidColorBrush(Color.FromArgb(255, 0x4D, 0xAF, 0xCF));
                    p2_1.Fill = new SolidColorBrush(Color.FromArgb(255, 0x80, 0xBC, 0xD0));
                    p2_2.Fill = new SolidColorBrush(Color.FromArgb(255, 0xB3, 0xE1, 0xF0));
                    p3.Fill = new SolidColorBrush(Color.FromArgb(255, 0xFF, 0xFF, 0xFF));

                    this.grad1 = new GradientStop(Color.FromArgb(255, 0x4D, 0xAF, 0xCF), 0.0); 
                    this.redial.GradientStops.Clear();
                    this.grad2 = new GradientStop(Color.FromArgb(255, 0x00, 0x00, 0x00), 1.5); 
                    this.redial.GradientStops.Add(grad1);
                    this.redial.GradientStops.Add(grad2);
                    this.border.BorderBrush = redial;
                  

                    break;
            }
        }
    }
}
