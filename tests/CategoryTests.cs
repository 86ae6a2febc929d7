using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class CategoryTests
    {
        /// <summary>
        /// Runs Act on the first form of type T that a modal loop shows, once.
        /// </summary>
        /// <summary>
        /// What went wrong in the last action on a shown form.
        /// </summary>
        internal static Exception Failure;

        internal static void WhenShown<T>(Action<T> Act) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal && f.IsHandleCreated);
                if (form == null)
                    return;
                Application.Idle -= idle;
                form.BeginInvoke((Action)(() =>
                {
                    Console.WriteLine("DBG act " + form.Text);
                    try { Act(form); }
                    catch (Exception ex) { Failure = ex; form.Dispose(); }
                }));
            };
            Application.Idle += idle;
        }

        internal static void Call(object Target, string Method, params object[] Args)
        {
            Target.GetType().GetMethod(Method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Target, Args);
        }

        [Fact]
        public void NewPointFromTreeMenuThenEditInterval()
        {
            int root = BLShared.CurrentDatabaseID.Value;
            int machine = Convert.ToInt32(TestDatabase.Sql("insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values ('Fan', @p0, 1, 5) returning node_id;", root));
            using (MainForm main = new MainForm())
            {
                UltraTree tree = StartTests.Field<UltraTree>(main, "utMainTree");
                StartTests.Click(tree, tree.GetNodeByKey(machine.ToString()));
                WhenShown<frmCategory>(form =>
                {
                    Assert.Equal("0x0201", StartTests.Field<UltraCombo>(form, "ucSensorList").Value);
                    StartTests.Field<UltraNumericEditor>(form, "txtIntervel").Value = 2;
                    StartTests.Field<UltraComboEditor>(form, "cmbIntervelType").Value = (int)NodeBusinessLogic.CategoryIntervels.Day;
                    Call(form, "cmdSave_Click", form, EventArgs.Empty);
                });
                Call(main, "tsmiNewCategory_Click", main, EventArgs.Empty);
                Assert.Null(Failure);
                Console.WriteLine("DBG " + TestDatabase.Sql("select string_agg(n.node_id || n.node_name || coalesce(d.soft_id,'-'), ';') from tbl_mast_nodes n left join tbl_mast_categorydetail d on d.node_id=n.node_id;"));

                int point = Convert.ToInt32(TestDatabase.Sql("select node_id from tbl_mast_nodes where node_parentid=@p0 and node_key=2;", machine));
                Assert.Equal("2,1,0x0201", TestDatabase.Sql("select cat_intervel || ',' || intervel_type || ',' || soft_id from tbl_mast_categorydetail where node_id=@p0;", point));
                UltraTreeNode pointNode = tree.GetNodeByKey(point.ToString());
                Assert.Equal(machine.ToString(), pointNode.Parent.Key);
                Assert.Same(pointNode, tree.ActiveNode);
                string name = pointNode.Text;

                WhenShown<frmCategory>(form =>
                {
                    Assert.Equal(2, Convert.ToInt32(StartTests.Field<UltraNumericEditor>(form, "txtIntervel").Value));
                    StartTests.Field<UltraNumericEditor>(form, "txtIntervel").Value = 3;
                    StartTests.Field<UltraComboEditor>(form, "cmbIntervelType").Value = (int)NodeBusinessLogic.CategoryIntervels.Week;
                    Call(form, "cmdSave_Click", form, EventArgs.Empty);
                });
                Call(main, "tsmiEditCategory_Click", main, EventArgs.Empty);
                Assert.Equal("3,2,0x0201", TestDatabase.Sql("select cat_intervel || ',' || intervel_type || ',' || soft_id from tbl_mast_categorydetail where node_id=@p0;", point));
                Assert.Equal(name, tree.GetNodeByKey(point.ToString()).Text);
            }
        }
    }
}
