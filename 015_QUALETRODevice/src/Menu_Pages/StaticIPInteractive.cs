using System;
using System.Collections.Generic;
using QUALETRO.Types;

namespace QUALETRO.Device.Menu_Pages
{
    class StaticIPInteractive : MenuPage
    {
        /// <summary>
        /// Position in the 15-character text, where the dots sit at 3, 7 and 11.
        /// </summary>
        private int charPos = 0;

        public StaticIPInteractive(string name) : 
               base (name, false)
        {
            IsInteractive = true;
            ScreenInformation[1] = "000.000.000.000";
        }

        public override MenuPage EnterButton()
        {
            if(IsValidEntry() == true)
            {
                if(currentChildNode != null)
                {
                    return currentChildNode;
                }
                else if (IsLeaf == true)
                {
                    // Index 3 gets this page's address, and each editor ancestor fills the next
                    // lower index, from the nearest at 2 down to 0. The first editor in the chain
                    // therefore ends at index 0.
                    int counter = 3;
                    string[] ipString = new string[4];
                    ipString[counter] = ScreenInformation[1].Trim();
                    MenuPage parent = (MenuPage)this.Parent;
                    while (parent.IsInteractive && (counter-- >= 0))
                    {
                        ipString[counter] = parent.ScreenInformation[1].Trim();
                        parent = (MenuPage)parent.Parent;
                    }

                    // parent is now the first non-editor ancestor; its own parent must be a
                    // NetworkSettingsPage for the casts to succeed.
                    parent = (NetworkSettingsPage)parent.Parent;
                    ((NetworkSettingsPage)parent).SetStaticIPAddress(ipString);
                    parent.ApplyCurrentOption();
                    return parent;
                }
            }

            return this;
        }

        /// <summary>
        /// From the first editor, Menu skips its non-editor parent and returns to the page above
        /// it. From a later editor, it steps back to the previous editor.
        /// </summary>
        public override MenuPage MenuButton()
        {
            MenuPage parent = (MenuPage)this.Parent;

            if (parent.IsInteractive == false)
            {
                return (MenuPage)parent.Parent;
            }

            return base.MenuButton();
        }

        public override MenuPage UpButton()
        {
            string portChar = ScreenInformation[1].Substring(charPos, 1);
            int value = System.Convert.ToInt32(portChar);
            int maxModulo = 10;
            // Positions 0, 4, 8 and 12 are the hundreds digits and cycle through 0 to 2 only; for
            // example, '2' there becomes (2 + 1) % 3 = 0. Other digits wrap 9 to 0. A value such
            // as 299 can still be entered and is rejected by IsValidEntry.
            if ((charPos % 4) == 0)
            {
                maxModulo = 3;
            }

            value = (value + 1) % maxModulo;
            ScreenInformation[1] = ScreenInformation[1].Remove(charPos, 1).Insert(charPos, value.ToString());

            return this;
        }

        public override MenuPage DownButton()
        {
            string portChar = ScreenInformation[1].Substring(charPos, 1);
            int value = System.Convert.ToInt32(portChar);

            --value;
            if (value < 0)
            {
                // Wrapping below 0 gives 2 for a hundreds digit and 9 elsewhere.
                if ((charPos % 4) == 0)
                {
                    value = 2;
                }
                else
                {
                    value = 9;
                }
            }

            ScreenInformation[1] = ScreenInformation[1].Remove(charPos, 1).Insert(charPos, value.ToString());

            return this;
        }

        public override MenuPage LeftButton()
        {
            --charPos;
            if (charPos < 0)
            {
                charPos = 0;
            }
            // Stepping onto a dot moves one further: from 4, Left lands on the dot at 3 and
            // continues to 2.
            if (ScreenInformation[1][charPos] == '.')
            {
                --charPos;
            }
            return this;
        }

        public override MenuPage RightButton()
        {
            ++charPos;
            if (charPos >= 15)
            {
                charPos = 14;
            }
            // From 2, Right reaches the dot at 3 and continues to 4; position 14 is the last
            // digit.
            if (ScreenInformation[1][charPos] == '.')
            {
                charPos++;
            }
            return this;
        }

        public override void GetCharacter(ref char character,
                                          out uint linepos,
                                          out uint charpos,
                                          out bool cursonOn,
                                          out bool blinkCursor,
                                          out bool moveCursor)
        {
            character = ScreenInformation[1][charPos];
            charpos = (uint)charPos;
            linepos = 1;
            cursonOn = true;
            blinkCursor = true;
            moveCursor = false;
        }

        public override bool IsValidEntry()
        {
            return NetworkSettingsHelper.IsValidIPAddress(ScreenInformation[1]);
        }
    }
}
