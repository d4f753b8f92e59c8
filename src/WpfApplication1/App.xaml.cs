/*
 * On first run, when the database does not exist yet, creates it and inserts 100 rows, Item 1 to
 * Item 100, each with DisplayOrder equal to its number, before normal startup continues.
 */
using System.Linq;
using System.Windows;

namespace WpfApplication1
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e) {
            using (SampleDataContext context = new SampleDataContext()) {
                if (!context.DatabaseExists()) {
                    context.CreateDatabase();
                    context.SampleDatas.InsertAllOnSubmit(Enumerable.Range(1, 100).Select(i =>
                        new SampleData { Name = "Item " + i, Descritpion = "Sample row " + i, DisplayOrder = i }));
                    context.SubmitChanges();
                }
            }
            base.OnStartup(e);
        }
    }
}
