/*
 * Provides the base behavior for one node of a two-line menu tree. Each page keeps a title line
 * and a second line in ScreenInformation, and remembers its selected child in currentChildNode.
 * Each page answers the navigation buttons by returning the page to show next. Left/Right move the
 * selection when the selected child opens a deeper menu. Up/Down move it between plain options,
 * Enter applies a leaf option or descends, and Menu climbs to the parent. Subclasses override the
 * button handlers and the virtual hooks to add editing or device actions. Init or
 * ResetCurrentChild should run before the buttons are used, since most handlers read
 * currentChildNode without a null check.
 */
using System.Threading;
using Utilities.Storage;
using QUALETRO.Types;

namespace QUALETRO.Device.Menu_Pages
{
    class MenuPage : TreeNode
    {
        /// <summary>
        /// Display is 20 characters by 2 lines, and ScreenInformation holds exactly one string per
        /// line.
        /// </summary>
        public QUALETRO.Types.Size LcdSize = new QUALETRO.Types.Size()
        {
            Width = 20,
            Height = 2
        };

        /// <summary>
        /// Index 0 is the top line, which is the page name after construction. Index 1 is the
        /// second line, usually the selected child's name, an edit value or a status message.
        /// </summary>
        public string[] ScreenInformation { get; protected set; } = new string[2];
        public string Name = string.Empty;

        /// <summary>
        /// Redraw callback. It stays null in the base class, and then DisplayStatusInformation does
        /// nothing at all; NetworkSettingsPage assigns it in its constructor.
        /// </summary>
        protected RefreshScreenDelegate refreshScreen = null;
        public bool IsInteractive { get; protected set; } = false;
        public bool ShowOnlyChildInformation { get; set; } = false;
        /// <summary>
        /// Value returned by ShowCheckBoxOption. DisplayStatusInformation clears it while the error
        /// text is on screen and sets it back afterwards.
        /// </summary>
        protected bool showCheckBox = true;
        /// <summary>
        /// Selected child, set from FirstOrDefault in ResetCurrentChild and then moved by the
        /// button handlers.
        /// </summary>
        protected MenuPage currentChildNode = null;

        /// <summary>
        /// Shown by DisplayStatusInformation when it is called with no status text.
        /// </summary>
        private string errorString = "Operation failed";
        //----------------------------------------------------------------------------
        public MenuPage(string name, bool skipInformationFormatting = false)
        {
            this.Name = name;
            ScreenInformation[0] = name;
            ScreenInformation[1] = string.Empty;
            // skipInformationFormatting is stored directly as ShowOnlyChildInformation.
            ShowOnlyChildInformation = skipInformationFormatting;
        }

        public QUALETRO.Types.IModule PageModule { get; set; }

        public virtual void Init()
        {
            ResetCurrentChild();

            if (currentChildNode != null && !IsInteractive)
            {
                ScreenInformation[1] = currentChildNode.Name;
            }
        }

        //----------------------------------------------------------------------------
        public virtual void ResetCurrentChild()
        {
            // The cast means every child must be a MenuPage or this throws.
            currentChildNode = (MenuPage)FirstOrDefault();

            if ((IsLeaf == false) && 
                (currentChildNode.ShowOnlyChildInformation == false) && 
                (IsInteractive == false))
            {
                ScreenInformation[1] = currentChildNode.Name;
            }
        }

        //----------------------------------------------------------------------------
        public virtual MenuPage LeftButton()
        {
            if (HasSubMenu() == true)
            {
                currentChildNode = (MenuPage)GetPreviousChild();
                ScreenInformation[1] = currentChildNode.Name;
            }
            else if (ShowOnlyChildInformation == true)
            {
                currentChildNode = (MenuPage)GetPreviousChild();
            }

            return this;
        }

       //----------------------------------------------------------------------------
        public virtual MenuPage RightButton()
        {
            if (HasSubMenu() == true)
            {
                currentChildNode = (MenuPage)GetNextChild();
                ScreenInformation[1] = currentChildNode.Name;
            }
            else if (ShowOnlyChildInformation == true)
            {
                currentChildNode = (MenuPage)GetNextChild();
            }

            return this;
        }

        //----------------------------------------------------------------------------
        public virtual MenuPage DownButton()
        {
            // Vertical movement is the counterpart of Left/Right: it applies only when the
            // selected child is an option or opens an editor. A page therefore never answers both
            // axes for the same child.
            if ((HasSubMenu() == false)  && (ShowOnlyChildInformation != true))
            {
                currentChildNode = (MenuPage)GetNextChild();
                ScreenInformation[1] = currentChildNode.Name;
            }

            return this;
        }

        //----------------------------------------------------------------------------
        public virtual MenuPage UpButton()
        {
            if ((HasSubMenu() == false) && (ShowOnlyChildInformation != true))
            {
                currentChildNode = (MenuPage)GetPreviousChild();
                ScreenInformation[1] = currentChildNode.Name;
            }

            return this;
        }

        public virtual MenuPage EnterButton()
        {
            // A leaf child is an option: it is applied here, and the page stays the same whether
            // ApplyCurrentOption succeeds or not. NetworkSettingsPage's override shows its own
            // error message.
            if (currentChildNode.IsLeaf == true)
            {
                bool succeed = ApplyCurrentOption();
                if (!succeed)
                {
                    return this;
                }

                return this;
            }
            else
            {
                // Needs the child's own currentChildNode, which is set once the child's Init or
                // ResetCurrentChild has run. When that grandchild is an editor, Enter jumps
                // straight into it and the child page itself is never shown.
                if (currentChildNode.currentChildNode.IsInteractive == true)
                {
                    MenuPage interactivePage = currentChildNode.currentChildNode;
                    return interactivePage;
                }
                else
                {
                    // Re-selecting the child's first entry makes every descent start at the top of
                    // that submenu.
                    currentChildNode.ResetCurrentChild();
                    return currentChildNode;
                }
            }
        }

        //----------------------------------------------------------------------------
        public virtual MenuPage MenuButton()
        {
            // The root has no parent, so Menu there leaves the display unchanged.
            if (IsRoot == true)
            {
                return this;
            }

            return (MenuPage)this.Parent;
        }

        //----------------------------------------------------------------------------
        public virtual bool IsCurrentOption()
        {
            // By default no option is marked as the active one; NetworkSettingsPage and RebootPage
            // override this.
            return false;
        }

        public virtual bool ShowCheckBoxOption()
        {
            return showCheckBox;
        }

        //----------------------------------------------------------------------------
        public virtual bool ApplyCurrentOption()
        {
            // The default apply succeeds without doing anything, so Enter on a plain leaf just
            // stays on the page.
            return true;
        }

        //----------------------------------------------------------------------------
        public virtual bool HasSubMenu()
        {
            // Decides which button axis the selected child uses. It returns false for a leaf, or
            // for a child whose own selected entry is an editor, and true for any other child. A
            // null currentChildNode throws here.
            if (currentChildNode.IsLeaf == true)
            {
                return false;
            }
            else
            {
                if (currentChildNode.currentChildNode.IsInteractive == true)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        //----------------------------------------------------------------------------
        public virtual void GetCharacter(ref char character,
                                         out uint linepos,
                                         out uint charpos,
                                         out bool cursonOn,
                                         out bool blinkCursor,
                                         out bool moveCursor)
        {
            // The default draws no cursor.
            character = ' ';
            linepos = 0;
            charpos = 0;
            cursonOn = false;
            blinkCursor = false;
            moveCursor = false;
        }

        //----------------------------------------------------------------------------
        public virtual bool IsValidEntry()
        {
            // By default no edit value is valid; the editor pages override this.
            return false;
        }

        //----------------------------------------------------------------------------
        public virtual bool FormatScreenLines()
        {
            // RebootPage returns false after writing its own two lines.
            return true;
        }

        //----------------------------------------------------------------------------
        public virtual void RefreshInformation()
        {
            // A page that shows only child information lets the selected child update its own
            // lines; otherwise nothing changes here.
            if (ShowOnlyChildInformation == true)
            {
                currentChildNode.RefreshInformation();
            }
        }

        //----------------------------------------------------------------------------
        public virtual string[] GetActiveChildInformation()
        {
            // Returns the child's array itself, so later writes by the child show through the
            // returned reference.
            return currentChildNode.ScreenInformation;
        }

        //----------------------------------------------------------------------------
        public virtual MenuPage GetCurrentChild()
        {
            return currentChildNode;
        }

        protected void DisplayStatusInformation(string status = null)
        {
            if (refreshScreen != null)
            {
                if (string.IsNullOrEmpty(status))
                {
                    showCheckBox = false;
                    ScreenInformation[1] = errorString;
                }
                else
                {
                    ScreenInformation[1] = status;
                }

                refreshScreen();
                Thread.Sleep(2000);
                showCheckBox = true;
                ScreenInformation[1] = currentChildNode.Name;
                refreshScreen();
            }
        }
    }
}
