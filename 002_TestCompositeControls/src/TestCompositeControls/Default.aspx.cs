/*
 * Gives the predictive search control employee data whenever the page loads.
 */
using System;
using System.Web.UI;

namespace TestCompositeControls
{
    public class _Default : Page
    {
        protected PredictiveSearchControl.PredictiveSearchControl PredictiveSearchControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Assigned on postbacks too, since no IsPostBack check guards it.
            PredictiveSearchControl1.DataSource = new Employee().CreateEmpData();
        }
    }
}
