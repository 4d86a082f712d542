using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

[assembly: WebResource("PredictiveSearchControl.PredictiveSearch.js", "text/javascript")]

namespace PredictiveSearchControl
{
	/// <summary>
	/// A Predictive Search Control
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:PredictiveSearchControl runat=server></{0}:PredictiveSearchControl>")]
	public class PredictiveSearchControl : CompositeControl
	{
		private TextBox txtSearch = new TextBox();
		private ListBox lstBox = new ListBox();
		private bool m_ignoreCaseSensitive;
		private Unit m_width;

		/// <summary>
		/// Gets or sets the DataSource of the ListBox
		/// </summary>
		public object DataSource
		{
			get { return lstBox.DataSource; }
			set { lstBox.DataSource = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether or not the search will be case-insensitive.
		/// </summary>
		public bool IgnoreCaseSensitive
		{
			get { return m_ignoreCaseSensitive; }
			set { m_ignoreCaseSensitive = value; }
		}
		/// <summary>
		/// Gets or sets the Text to be displayed.
		/// </summary>
		public string DisplayMember
		{
			get { return lstBox.DataTextField; }
			set { lstBox.DataTextField = value; }
		}

		/// <summary>
		/// Gets or sets the Value to be stored and searched
		/// </summary>
		public string ValueMember
		{
			get { return lstBox.DataValueField; }
			set { lstBox.DataValueField = value; }
		}

		/// <summary>
		/// Gets or sets the width of the control and child controls.
		/// </summary>
		public override Unit Width
		{
			get { return m_width; }
			set { m_width = value; }
		}
		
		public override void RenderControl(HtmlTextWriter writer)
		{	
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			txtSearch.RenderControl(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			lstBox.RenderControl(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		
		public override ControlCollection Controls
		{
			get
			{
				EnsureChildControls();
				return base.Controls;
			}
		}
		
		protected override void CreateChildControls()
		{
			// The same child instances are reused, so clearing prevents adding them twice if
			// children are recreated.
			Controls.Clear();
			// Width is copied only when the children are created, so later changes to Width do not
			// resize them.
			txtSearch.Width = Width;
			Controls.Add(txtSearch);
			
			lstBox.Width = Width;
			// Binding happens here, so DataSource, DisplayMember and ValueMember must be set
			// before child controls are created; reading Controls creates them.
			lstBox.DataBind();
			Controls.Add(lstBox);
			
			lstBox.Attributes.Add("onchange", "Javascript:setTextOnChange()");
			lstBox.Attributes.Add("ondblclick", "Javascript:SetVisibility('false')");
			lstBox.Attributes.Add("onclick", "Javascript:SetVisibility('false')");
			
			txtSearch.Focus();
			// IgnoreCaseSensitive is concatenated as "True" or "False", and the client IDs let the
			// script find both elements.
			txtSearch.Attributes.Add("onkeyup", "Javascript:LoadResults('" + this.lstBox.ClientID + "','" + this.txtSearch.ClientID + "','" + IgnoreCaseSensitive + "') ");
			txtSearch.Attributes.Add("onfocus", "Javascript:Focus('" + this.lstBox.ClientID + "')");
		}
		
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// The resource name must match the WebResource attribute. The fixed key means the page
			// includes the script once, however many controls it holds.
			this.Page.ClientScript.RegisterClientScriptInclude("PredictiveSearch",this.Page.ClientScript.GetWebResourceUrl(typeof(PredictiveSearchControl),"PredictiveSearchControl.PredictiveSearch.js"));
		}
	}
}
