// Stand-in for the RadGridView grid control (XAML assembly Telerik.Windows.Controls.GridView): rows of
// ItemsSource with their type's own properties as columns; the host edits cells and deletes rows.
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Telerik.Windows.Controls
{
    public class GridViewRowEditEndedEventArgs : EventArgs { }
    public class GridViewDeletedEventArgs : EventArgs { }

    public class RadGridView : System.Windows.FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public event EventHandler<GridViewRowEditEndedEventArgs> RowEditEnded;
        public event EventHandler<GridViewDeletedEventArgs> Deleted;

        public List<object> Rows => ItemsSource.Cast<object>().ToList();

        public PropertyInfo[] Columns => Rows.FirstOrDefault()?.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) ?? [];

        /// <summary>The validation error shown on the cell of the last edit, if the row's item refused it.</summary>
        public string CellError { get; private set; }

        /// <summary>Sets the cell's property on the row's item (row from 1) and commits the row edit.</summary>
        public void EditCell(int row, string column, string text)
        {
            var item = Rows[row - 1];
            var property = item.GetType().GetProperty(column);
            CellError = null;
            try
            {
                property.SetValue(item, System.Windows.Application.Value(text, property.PropertyType));
            }
            catch (TargetInvocationException ex) when (ex.InnerException is ValidationException)
            {
                CellError = $"row {row}, {column}: {ex.InnerException.Message}";
                return;
            }
            RowEditEnded?.Invoke(this, new GridViewRowEditEndedEventArgs());
        }

        /// <summary>Removes the row's item (row from 1) from ItemsSource.</summary>
        public void DeleteRow(int row)
        {
            ((IList)ItemsSource).Remove(Rows[row - 1]);
            Deleted?.Invoke(this, new GridViewDeletedEventArgs());
        }
    }
}
