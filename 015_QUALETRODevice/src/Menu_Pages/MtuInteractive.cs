/*
 * Edits a four-digit MTU value on the second display line, as the last step of a chain of nested
 * editor pages. Left/Right move a blinking cursor over positions 0 to 3, and Up/Down roll the
 * digit under it through 0 to 9. GetCharacter reports that cursor to the display. On Enter with an
 * in-range value, a leaf editor gathers its own value plus the texts of its editor ancestors. It
 * hands all five strings to the NetworkSettingsPage above the first non-editor ancestor, then
 * applies them there.
 */
using System;
using System.Collections.Generic;
using QUALETRO.Types;

namespace QUALETRO.Device.Menu_Pages
{
    class MtuInteractive : MenuPage
    {
        /// <summary>
        /// Cursor index into ScreenInformation[1], kept within 0 to 3 by Left/Right.
        /// </summary>
        private int charPos = 0;

        public MtuInteractive(string name) : 
               base (name, false)
        {
            IsInteractive = true;
            // Starts at "0000", and every position is a digit, so the text must stay exactly four
            // digits for Substring, Convert and TryParse to work.
            ScreenInformation[1] = "0000";
        }

        public override MenuPage EnterButton()
        {
            if(IsValidEntry() == true)
            {
                if(currentChildNode != null)
                {
                    // A non-leaf editor passes control to the next editor in the chain instead of
                    // applying anything.
                    return currentChildNode;
                }
                else if (IsLeaf == true)
                {
                    // Index 4 holds this page's MTU, and each editor ancestor fills the next lower
                    // index. With four ancestors, the nearest lands in 3 and the farthest in 0,
                    // matching the five-entry order SetStaticIPAddress reads.
                    int counter = 4;
                    string[] mtuString = new string[5];
                    mtuString[counter] = ScreenInformation[1].Trim();

                    MenuPage parent = (MenuPage)this.Parent;

                    while (parent.IsInteractive && (counter-- >= 0))
                    {
                        string? scriptText = parent.ScreenInformation[1].Trim();
                        if (scriptText is not null)
                        {
                            mtuString[counter] = parent.ScreenInformation[1].Trim();
                        }

                        parent = (MenuPage)parent.Parent;
                    }

                    // After the loop, parent is the first non-editor ancestor; its own parent must
                    // be a NetworkSettingsPage or the cast throws.
                    parent = (NetworkSettingsPage)parent.Parent;
                    ((NetworkSettingsPage)parent).SetStaticIPAddress(mtuString);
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

            // Example: digit 9 gives (9 + 1) % 10 = 0, so Up wraps 9 to 0, while Down below wraps
            // 0 to 9.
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
                value = 9;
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
            return this;
        }

        public override MenuPage RightButton()
        {
            ++charPos;
            if (charPos >= 4)
            {
                charPos = 3;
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

        /// <summary>
        /// "0576" parses to 576 and passes. "0500" parses to 500 and fails the 576 to 1500 check,
        /// so Enter stays on this page.
        /// </summary>
        public override bool IsValidEntry()
        {
            int value = 0;
            if (Int32.TryParse(ScreenInformation[1], out value))
            {
                return NetworkSettingsHelper.IsValidMTU(value);
            }

            return false;
        }
    }
}
