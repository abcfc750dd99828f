/*
 * Hosts a Windows Forms window that finds plug-in assemblies, creates each enabled category type
 * in them, and shows one tab of module buttons per category. On load it registers shared services
 * in Context, reads settings from the registry, loads the built-in and listed plug-ins, and then
 * handles asset-launch requests from the command line and from window messages. Categories,
 * Modules and the tab pages are shared state: LoadPlugins and AttachCategory fill them, and
 * UnloadPlugins empties them again on reload, reset and close. The window draws its own tabs,
 * bolding the selected tab and the one under the cursor, and a right-click menu opens the settings
 * for a category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using Telterex.Framework;

namespace Telterex.Nexus.Launcher
{
    internal class NexusLauncher : Form, INexusLauncher
    {
        public NexusLauncher()
        {
            InitializeComponent();
        }

        public const bool UseDebugPluginDLLs = true;

        public event FormClosingEventHandler NexusLauncherClosing;
        public event FormClosedEventHandler NexusLauncherClosed;

        public event EventHandler NexusSaveSettings;
        public event EventHandler NexusLoadSettings;

        public event EventHandler IdleProcess;

        private WindowMessager Messager;

        private IContainer components;
        private TabControl m_TabControl;
        private ContextMenuStrip menuCategory;
        private ToolStripMenuItem menuCategorySettings;

        /// <summary>
        /// A relative name is taken from the executable directory, not the current directory. A
        /// missing file shows a message box, and a load exception is reported; both return false.
        /// Otherwise the result comes from the Assembly overload.
        /// </summary>
        public bool LoadPlugin(string sAssemblyName)
        {
            bool success = false;

            if (!Path.IsPathRooted(sAssemblyName))
            {
                sAssemblyName = Path.Combine(Program.ExecutableDirectory, sAssemblyName);
            }

            if (!File.Exists(sAssemblyName))
            {
                MessageBox.Show(@"Failed to load plug-in.  Cannot find assembly:" + '\n' + sAssemblyName, @"Error");
            }
            else
            {
                Assembly assembly = null;

                // step one, load dll
                try
                {
                    assembly = Assembly.LoadFile(sAssemblyName);
                }
                catch (Exception error)
                {
                    Telterex.Framework.ErrorHandling.Error(error, "Failed to load plug-in.  Error loading assembly.");
                }

                if (assembly != null)
                {
                    success = LoadPlugin(assembly);
                }
            }

            return success;
        }

        /// <summary>
        /// Returns true once every type has been scanned, even if some categories failed, because
        /// AttachCategory reports and handles its own errors. Only an exception from GetTypes or
        /// the attribute lookup makes it false, and categories attached before that exception stay
        /// attached.
        /// </summary>
        public bool LoadPlugin(Assembly assembly)
        {
            bool success = false;

            if (assembly != null)
            {
                // go ahead and blast if there is an error
                try
                {
                    foreach (Type type in assembly.GetTypes())
                    {
                        // Only concrete classes that implement INexusCategory qualify. A type with
                        // no DisableCategoryAttribute loads, and so does one whose attribute has
                        // Disabled set to false.
                        if (!type.IsAbstract && type.IsClass && typeof(INexusCategory).IsAssignableFrom(type))
                        {
                            DisableCategoryAttribute disable = ReflectionHelper.GetAttribute<DisableCategoryAttribute>(type);
                            if (disable == null || !disable.Disabled)
                            {
                                AttachCategory(type);
                            }
                        }
                    }

                    success = true;
                }
                catch (Exception error)
                {
                    Telterex.Framework.ErrorHandling.Error(error, "Failed to load plug-in.  Error occurred while attaching categories");
                }
            }

            return success;
        }

        /// <summary>
        /// Modules and tab pages are rebuilt from the current PluginList, and LoadPlugins gives
        /// Categories a new list.
        /// </summary>
        public void ReloadPlugins()
        {
            UnloadPlugins();
            LoadPlugins();
        }

        /// <summary>
        /// The saved plug-in list is cleared before loading, so LoadPlugins uses only what is found
        /// on disk now.
        /// </summary>
        public void ResetDefaultPlugins()
        {
            UnloadPlugins();
            ResetDefaultPluginsSetting();
            LoadPlugins();
        }

        /// <summary>
        /// The category is added to Categories before OnNexusAttach, so it can already see itself
        /// there during attach. If creation, attach or BuildModules throws, the error is reported
        /// and the category is removed again. Modules that BuildModules had already added stay in
        /// Modules.
        /// </summary>
        public void AttachCategory(Type categoryType)
        {
            if (categoryType != null)
            {
                INexusCategory category = null;

                try
                {
                    category = (INexusCategory) Activator.CreateInstance(categoryType);

                    Categories.Add(category);

                    category.OnNexusAttach(ContextEventArgs);

                    BuildModules(category);
                }
                catch (Exception error)
                {
                    Telterex.Framework.ErrorHandling.Error(error, "Unable to init Nexus category: " + ReflectionHelper.GetDisplayName(categoryType));

                    if (category != null)
                    {
                        Categories.Remove(category);
                    }
                }
            }
        }


        private void ResetDefaultPluginsSetting()
        {
            // If no NexusSettings is registered, nothing is reset.
            var settings = Context.Get<NexusSettings>();
            if (settings != null)
            {
                settings.PluginList.Clear();

                string pluginDirectory = Path.Combine(Program.ExecutableDirectory, "Plugins");
                // AllDirectories includes the DLLs in subfolders of Plugins. If the Plugins folder
                // does not exist, Directory.GetFiles throws, and this method does not catch it.
                string[] pluginPaths = Directory.GetFiles(pluginDirectory, "*.dll", SearchOption.AllDirectories);
                foreach (var pluginPath in pluginPaths)
                {
                    // This is stored relative, so LoadPlugin(string) combines it with the
                    // executable directory. For example, exeDir becomes exeDir\.\Plugins\Sub\X.dll.
                    settings.PluginList.Add(@".\Plugins\" + pluginPath.Substring(pluginDirectory.Length + 1));
                }
            }
        }

        /// <summary>
        /// Set once in NexusLauncher_Load. Every category gets this object in OnNexusAttach.
        /// </summary>
        public NexusContextEventArgs ContextEventArgs
        {
            get;
            private set;
        }

        /// <summary>
        /// LoadPlugins replaces this list on each call. Categories keep the order in which they
        /// were attached, and GetCategory relies on that order.
        /// </summary>
        public Telterex.Framework.ListEvent<INexusCategory> Categories
        {
            get;
            private set;
        }

        /// <summary>
        /// Created in NexusLauncher_Load before the first LoadPlugins. It is cleared on unload,
        /// never replaced.
        /// </summary>
        public Telterex.Framework.ListEvent<INexusModule> Modules
        {
            get;
            private set;
        }

        private void WindowMessager_RecievedMessage(object sender, WindowMessageRecievedArgs args)
        {
            LaunchTokenizedAsset(args.Message);
        }

        /// <summary>
        /// Used for both the process command line and text that arrives by window message. With
        /// only one token, or a blank second token, nothing is launched.
        /// </summary>
        private void LaunchTokenizedAsset(string args)
        {
            IList<string> tokens = Tokenizer.Tokenize(args);

            // first token is always exe, second _may_ be the asset id to launch (assuming Nexus launched by the launcher
            if (tokens.Count > 1 && !StringHelper.IsNullEmptyOrWhiteSpace(tokens[1]))
            {
                Context.Get<IAssetManager>().LaunchAsset(tokens[1]);
            }
        }

        /// <summary>
        /// Each module's settings key is the modules registry path with the module's display name
        /// added as the last segment, so two modules with the same display name share one key.
        /// </summary>
        public string GetModuleSettingsRegkey(object module)
        {
            return Path.Combine(Properties.Resources.SettingsModulesRegPath, ReflectionHelper.GetDisplayName(module));
        }

        public Form MainForm
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// NexusSettings has to be registered here before LoadSettings and LoadPlugins look it up.
        /// A failure in Startup is reported, and loading carries on.
        /// </summary>
        private void RegisterContexts()
        {
            Context.Add(this);
            Context.Add(new Telterex.Framework.AppBarHelper());
            Context.Add(new NexusSettings());
            Context.Add(new Telterex.Framework.AssetManager());
            Context.Add(new Telterex.Framework.Layout.LayoutManager());
            Context.Add(new AssetTargetCollector());
            Context.Add(new Telterex.Framework.XmlObjectCreator());
            Context.Add(new Telterex.Framework.ValidatorSource());
            Context.Add(new Telterex.Framework.ValidatorRegistry());

            try
            {
                // using Civ5 in the tools mods folder
                Telterex.Framework.Available.Startup("Civilization5");
            }
            catch (Exception error)
            {
                Telterex.Framework.ErrorHandling.Error(error, "Error establishing asset paths.");
            }
        }

        enum EnableFilter
        {
            All, GameRequirement
        }

        /// <summary>
        /// Used only while a debugger is attached. The two names listed here are sent to the DLL
        /// directly in the executable's Plugins folder, whatever folder the saved entry points to.
        /// Any other name returns null, and the saved path is used.
        /// </summary>
        private static string GetDebugPlugin(string sPlugin)
        {
            var sName = Path.GetFileNameWithoutExtension(sPlugin);
            if (sName == "Civ5NexusModes")
            {
                return Program.ExecutableDirectory + "\\Plugins\\Civ5NexusModes.dll";
            }
            if (sName == "FireGraphics")
            {
                return Program.ExecutableDirectory + "\\Plugins\\FireGraphics.dll";
            }
            return null;
        }

        private void LoadPlugins()
        {
            // A new list is made on each call, so categories from an earlier load are no longer
            // listed.
            Categories = new ListEvent<INexusCategory>();

            // The built-in categories come first, so the Nexus tab leads.
            // This runs even without settings and needs ContextEventArgs to be set already.
            foreach (Type type in ContextEventArgs.CategoryFactory.Plugins)
            {
                DisableCategoryAttribute disable = ReflectionHelper.GetAttribute<DisableCategoryAttribute>(type);
                if (disable == null || !disable.Disabled)
                {
                    AttachCategory(type);
                }
            }

            NexusSettings settings = Context.Get<NexusSettings>();

            if (settings != null)
            {
                // An empty list, such as on first run, is filled from the DLLs on disk before
                // loading.
                if (settings.PluginList.Count == 0)
                {
                    ResetDefaultPluginsSetting();
                }

                if (Debugger.IsAttached)
                {
                    foreach (var sPlugin in settings.PluginList)
                    {
                        var sDebug = GetDebugPlugin(sPlugin);
                        // If the debug DLL is absent, the saved path is loaded instead.
                        if (sDebug != null && File.Exists(sDebug))
                        {
                            LoadPlugin(sDebug);
                        }
                        else
                        {
                            LoadPlugin(sPlugin);
                        }
                    }
                }
                else
                {
                    foreach (var sPlugin in settings.PluginList)
                    {
                        LoadPlugin(sPlugin);
                    }
                }
            }
        }

        /// <summary>
        /// Categories must already have been set by LoadPlugins. The list is not cleared here; the
        /// next LoadPlugins replaces it. The modules and their tabs go with their categories.
        /// </summary>
        private void UnloadPlugins()
        {
            // Each category gets OnNexusDetach, but the category objects stay in Categories until
            // LoadPlugins swaps the list.
            foreach (INexusCategory category in Categories)
            {
                category.OnNexusDetach();
            }

            Modules.Clear();

            // Mono fails moving the focus off a page that is going, so the tab control takes it first.
            ActiveControl = m_TabControl;
            // The pages are copied first because Clear empties the collection, and each removed
            // page still has to be disposed, along with its panel and buttons.
            TabPage[] pages = m_TabControl.TabPages.Cast<TabPage>().ToArray();
            m_TabControl.TabPages.Clear();
            foreach (TabPage page in pages)
            {
                page.Dispose();
            }
        }

        private void BuildModules(INexusCategory category)
        {
            // SortedList orders the buttons by their text with the default string comparer. A
            // second button with the same text makes Add throw. That is caught below: the module
            // stays in Modules, but its button is not shown.
            SortedList<string, ModuleButton> sorted = new SortedList<string, ModuleButton>();

            foreach (IMaker maker in category.ModuleFactory)
            {
                try
                {
                    // Each maker is tried on its own, so one failing module does not stop the rest
                    // of its category.
                    INexusModule module = (INexusModule)maker.Make();

                    Modules.Add(module);

                    ModuleButton button = module.Button;
                    if (button != null)
                    {
                        sorted.Add(button.Text, button);
                    }
                }
                catch (Exception error)
                {
                    Telterex.Framework.ErrorHandling.Error(error, string.Format(@"Failed to create {0}", ReflectionHelper.GetDisplayName(maker.Type)));
                }
            }

            var panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Fill;
            panel.BackColor = Color.Black;

            var page = new TabPage(ReflectionHelper.GetDisplayName(category));
            page.Controls.Add(panel);
            // Tag links the page back to its category. FindPanel and the Settings menu read it.
            page.Tag = category;
            page.ToolTipText = ReflectionHelper.GetDescription(category);

            // does a display name exist?
            if (typeof(INexusCategoryDisplayNameProvider).IsAssignableFrom(category.GetType()))
            {
                var provider = (INexusCategoryDisplayNameProvider)category;
                page.Text = provider.FullDisplayName;
            }

            m_TabControl.TabPages.Add(page);

            // add buttons in order of the sorted list
            foreach (ModuleButton button in sorted.Values)
            {
                panel.Controls.Add(button);
            }
        }

        /// <summary>
        /// Expects the FlowLayoutPanel that BuildModules adds as the page's first control. Returns
        /// null if no page has this category as its Tag.
        /// </summary>
        private FlowLayoutPanel FindPanel(INexusCategory category)
        {
            FlowLayoutPanel panel = null;

            foreach (TabPage page in m_TabControl.TabPages)
            {
                if (page.Tag == category)
                {
                    panel = page.Controls[0] as FlowLayoutPanel;
                    break;
                }
            }

            return panel;
        }

        private class AssetTargetCollector: IAssetTargetCollector
        {
            /// <summary>
            /// Because of yield, the context lookups run only when the caller enumerates, not when
            /// the collector is registered. Assets from the asset manager come first, then the
            /// asset viewers.
            /// </summary>
            public IEnumerable<IAssetTarget> AssetTargets
            {
                get
                {
                    IAssetManager manager = Context.Get<IAssetManager>();
                    foreach (IAssetProvider asset in manager.Assets)
                    {
                        yield return asset;
                    }

                    // local assets
                    Telterex.Framework.FirePlace.IAssetViewerManager viewers = Context.Get<Telterex.Framework.FirePlace.IAssetViewerManager>();
                    foreach (Telterex.Framework.FirePlace.IAssetViewerProvider viewer in viewers.AssetViewers)
                    {
                        yield return viewer;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribers run first, so they can write their values into NexusSettings before it is
        /// saved to the registry.
        /// </summary>
        private void SaveSettings()
        {
            if (NexusSaveSettings != null)
            {
                NexusSaveSettings(this, EventArgs.Empty);
            }

            RegistryObject.Save(Context.Get<NexusSettings>(), Properties.Resources.SettingsRegistryPath);
        }

        /// <summary>
        /// Values are read from the registry and applied before subscribers are told, so handlers
        /// see the loaded state.
        /// </summary>
        private void LoadSettings()
        {
            NexusSettings settings = Context.Get<NexusSettings>();

            RegistryObject.Load(settings, Properties.Resources.SettingsRegistryPath);

            settings.ApplySettings();

            if (NexusLoadSettings != null)
            {
                NexusLoadSettings(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A subscriber that sets e.Cancel stops the close, and nothing is saved. The window bounds
        /// are stored only when it is not docked, so a docked position does not replace the
        /// free-floating one.
        /// </summary>
        private void NexusLauncher_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (NexusLauncherClosing != null)
            {
                NexusLauncherClosing(sender, e);

                if (e.Cancel)
                {
                    return;
                }
            }

            NexusSettings settings = Context.Get<NexusSettings>();
            if (settings.DockToWorkspace == false)
            {
                settings.LauncherLocation = this.Bounds;
            }

            SaveSettings();
        }

        /// <summary>
        /// Subscribers are told before the categories are detached and the tabs are disposed.
        /// </summary>
        private void NexusLauncher_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (NexusLauncherClosed != null)
            {
                NexusLauncherClosed(sender, e);
            }

            UnloadPlugins();
        }

        /// <summary>
        /// Any message whose text is not exactly the running product version brings up the warning.
        /// </summary>
        private void OnWindowMessage(object sender, WindowMessageRecievedArgs args)
        {
            if (ApplicationHelper.ProductVersion != args.Message)
            {
                // assumes the pdate will come down the hidden window in an exe message
                MessageBox.Show(@"You are not running the latest stable version of Nexus.", @"Warning");
            }
        }

        /// <summary>
        /// The instance messager gets the message first, then the static WindowMessager. Only a
        /// message that neither one handles goes to the normal form processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // piggy back onto Nexus window
            if (Messager != null && Messager.HandleWindowMessage(ref m))
            {
                return;
            }

            if (WindowMessager.ProcessWindowMessage(m))
            {
                return;
            }

            base.WndProc(ref m);
        }

        private void NexusLauncher_Load(object sender, EventArgs e)
        {
            // open splash while loading
            SplashScreen splash = new SplashScreen();
            splash.Message = "Initializing Nexus";
            splash.Show();
            splash.Refresh();

            // The order matters. LoadSettings needs the NexusSettings registered by
            // RegisterContexts. LoadPlugins needs ContextEventArgs set and Modules created,
            // because AttachCategory passes the one and BuildModules adds to the other.
            RegisterContexts();

            ContextEventArgs = new NexusContextEventArgs(this);

            LoadSettings();

            // the register context may send messages invoking Application.DoEvents(), ensuring the idle delegate is safe to attach now
            Application.Idle += Application_Idle;
          
            // Must exist before LoadPlugins, because BuildModules adds every module here.
            Modules = new ListEvent<INexusModule>();

            LoadPlugins();

            // piggy back onto existing hidden window
            Messager = new WindowMessager(Handle);
            Messager.MessageRecieved += OnWindowMessage;
            IntPtr hWnd = NativeMethods.FindWindow(IntPtr.Zero, "MuyTelterex - Hidden Window");
            Messager.SendMessage(hWnd, "Nexus");

            WindowMessager.RecievedMessage += WindowMessager_RecievedMessage;

            // An asset named on this process's own command line is launched only after the
            // plug-ins are loaded.
            LaunchTokenizedAsset(Environment.CommandLine);

            // remove splash screen
            splash.Close();
        }

        // for tab control rendering
        private int hotTrackTab = -1;

        /// <summary>
        /// Called for each tab because the control is owner-drawn. The selected tab is drawn bold
        /// and black. The tab under the cursor is also bold but gray, and every other tab is gray
        /// in the form font.
        /// </summary>
        private void tabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            TabPage tabPage = m_TabControl.TabPages[e.Index];

            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;

            bool bSelected = (e.State & DrawItemState.Selected) != 0;

            // A bold Font is created for each drawn tab and disposed below. The form's own Font is
            // shared and is never disposed here.
            Font tabFont = bSelected || e.Index == hotTrackTab ? new Font(Font, FontStyle.Bold) : Font;

            if (bSelected)
            {
                g.DrawString(tabPage.Text, tabFont, Brushes.Black, e.Bounds, stringFormat);
            }
            else
            {
                g.DrawString(tabPage.Text, tabFont, Brushes.Gray, e.Bounds, stringFormat);
            }

            stringFormat.Dispose();
            if (tabFont != Font)
            {
                tabFont.Dispose();
            }
        }

        private int GetTabUnderCursor()
        {
            // Cursor.Position is in screen coordinates, so it is converted to the tab control's
            // client area before it is tested against each tab rectangle. Returns -1 when the
            // cursor is over no tab.
            Point mousePosition = m_TabControl.PointToClient(Cursor.Position);
            for (int i = 0; i < m_TabControl.TabPages.Count; i++)
            {
                if (m_TabControl.GetTabRect(i).Contains(mousePosition))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Only a change in the hot tab causes a repaint: the old and the new tab rectangles are
        /// invalidated, and Update repaints them at once. On MouseLeave the cursor is over no tab,
        /// so the index goes back to -1 and the bold is removed.
        /// </summary>
        private void UpdateHotTrackTab()
        {
            int newHotTrackTab = GetTabUnderCursor();
            if (newHotTrackTab != hotTrackTab)
            {
                // remove tab track rendering
                if (hotTrackTab != -1)
                {
                    m_TabControl.Invalidate(m_TabControl.GetTabRect(hotTrackTab));
                }

                // set state
                hotTrackTab = newHotTrackTab;

                // add tab track rendering
                if (hotTrackTab != -1)
                {
                    m_TabControl.Invalidate(m_TabControl.GetTabRect(hotTrackTab));
                }

                m_TabControl.Update();
            }
        }

        private void tabControl_MouseEnter(object sender, EventArgs e)
        {
            UpdateHotTrackTab();
        }

        private void tabControl_MouseLeave(object sender, EventArgs e)
        {
            UpdateHotTrackTab();
        }

        private void tabControl_MouseMove(object sender, MouseEventArgs e)
        {
            UpdateHotTrackTab();
        }

        private NexusSettingsForm settingsForm;

        /// <summary>
        /// One settings form is created on first use and reused after that. It is handed the
        /// selected tab's Tag, which is that tab's category.
        /// </summary>
        private void menuCategorySettings_Click(object sender, EventArgs e)
        {
            if (settingsForm == null)
            {
                settingsForm = new NexusSettingsForm();
            }

            settingsForm.SelectedObject(m_TabControl.SelectedTab.Tag);
        }

        /// <summary>
        /// The tab is selected before the menu is shown, so the Settings handler reads the tab that
        /// was right-clicked.
        /// </summary>
        private void tabControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int tabIndex = GetTabUnderCursor();
                if (tabIndex != -1)
                {
                    // select tab
                    m_TabControl.SelectedIndex = tabIndex;

                    // show context menu
                    menuCategory.Show(Cursor.Position);
                }
            }
        }

        public void BeginWait()
        {
            Cursor = Cursors.WaitCursor;
        }

        public void EndWait()
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns the first category that is a T, in attach order, so a built-in category wins
        /// over a plug-in of the same type. Returns null when there is none.
        /// </summary>
        public T GetCategory<T>() where T : class, INexusCategory
        {
            T category = null;

            foreach (INexusCategory cat in Categories)
            {
                if (cat is T)
                {
                    category = (T)cat;
                    break;
                }
            }

            return category;
        }

        protected virtual void OnIdleProcess(EventArgs e)
        {
            if (IdleProcess != null)
            {
                IdleProcess(this, e);
            }
        }

        /// <summary>
        /// Raises IdleProcess again and again until a window message is waiting, so handlers should
        /// do short pieces of work each time.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            // proces events that can happen over and over again
            while (!NativeMethods.MessagePending)
            {
                OnIdleProcess(EventArgs.Empty);
            }
        }

        /// <summary>
        /// components owns the context menu, so disposing it also disposes menuCategory.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OwnerDrawFixed is what makes DrawItem fire for tab drawing. Fixed tab sizing gives every
        /// tab a 100 by 32 rectangle, which GetTabUnderCursor tests. StartPosition is Manual, so
        /// the window stays where Location or Bounds put it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NexusLauncher));
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.menuCategory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCategorySettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCategory.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TabControl
            // 
            this.m_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.m_TabControl.ItemSize = new System.Drawing.Size(100, 32);
            this.m_TabControl.Location = new System.Drawing.Point(0, 0);
            this.m_TabControl.Multiline = true;
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.ShowToolTips = true;
            this.m_TabControl.Size = new System.Drawing.Size(429, 167);
            this.m_TabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.m_TabControl.TabIndex = 0;
            this.m_TabControl.MouseLeave += new System.EventHandler(this.tabControl_MouseLeave);
            this.m_TabControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseMove);
            this.m_TabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_DrawItem);
            this.m_TabControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseUp);
            this.m_TabControl.MouseEnter += new System.EventHandler(this.tabControl_MouseEnter);
            // 
            // menuCategory
            // 
            this.menuCategory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCategorySettings});
            this.menuCategory.Name = "menuCategory";
            this.menuCategory.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuCategory.Size = new System.Drawing.Size(126, 26);
            // 
            // menuCategorySettings
            // 
            this.menuCategorySettings.Name = "menuCategorySettings";
            this.menuCategorySettings.Size = new System.Drawing.Size(125, 22);
            this.menuCategorySettings.Text = "Settings...";
            this.menuCategorySettings.Click += new System.EventHandler(this.menuCategorySettings_Click);
            // 
            // NexusLauncher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(429, 167);
            this.Controls.Add(this.m_TabControl);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1920, 1200);
            this.MinimumSize = new System.Drawing.Size(445, 203);
            this.Name = "NexusLauncher";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Nexus";
            this.Load += new System.EventHandler(this.NexusLauncher_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NexusLauncher_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NexusLauncher_FormClosing);
            this.menuCategory.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
