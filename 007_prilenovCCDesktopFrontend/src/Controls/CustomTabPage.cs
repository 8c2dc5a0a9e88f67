/*
 * A Windows Forms tab page that holds data assigned from outside (a tab page type, an internal
 * index, a grouped flag and a group page) and owns a designer component container that it disposes
 * with itself.
 */
using System.ComponentModel;
using System.Windows.Forms;

using prileno.vCCCommonLib;
using prileno.vCCAPI;
using prileno.vCCAPI.TabPage;
namespace prileno.vCCDesktopFrontend.Controls {
	/// <summary>
	/// Zusammassung für CustomTabPage.
	/// </summary>
	public class CustomTabPage : TabPage {
		/// <summary>
		/// Replaced with a new container by InitializeComponent, which both constructors call, and
		/// disposed in Dispose only when disposing is true.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ITabPageType m_TabPageType;
		private int m_InternalIndex;
		/// <summary>
		/// Grouped and GroupTabPage are set independently, and nothing here keeps them in step.
		/// </summary>
		private bool m_Grouped;
		private GroupedTabPage m_GroupTabPage;
		public GroupedTabPage GroupTabPage{
			set{ m_GroupTabPage = value;}
			get{ return m_GroupTabPage;}
		}
		public bool Grouped{
			set{ m_Grouped = value;}
			get{ return m_Grouped;}
		}
		public int InternalIndex{
			set{m_InternalIndex = value;}
			get{return m_InternalIndex;}
		}
		public ITabPageType TabPageType{
			set{m_TabPageType = value;}
			get{return m_TabPageType;}
		}
		public CustomTabPage() : base() {
			InitializeComponent();
		}
		public CustomTabPage(string title) : base(title) {
			InitializeComponent();
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			// Runs on both the disposing and finalizer paths, so the base TabPage always releases
			// its own resources.
			base.Dispose( disposing );
		}
		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
