/*
 * Edits in a Telerik RadGridView are pushed back through NorthwindDataSource. Each finished row
 * edit and each deletion submits pending changes at once. The button shows whether changes are
 * pending and, if so, submits them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace _277374_RiaServicesExample
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            radGridView.RowEditEnded += new EventHandler<GridViewRowEditEndedEventArgs>(radGridView_RowEditEnded);
            radGridView.Deleted +=new EventHandler<GridViewDeletedEventArgs>(radGridView_Deleted);
        }

        void radGridView_Deleted(object sender, GridViewDeletedEventArgs e)
        {
            SubmitChanges();
        }

        void radGridView_RowEditEnded(object sender, GridViewRowEditEndedEventArgs e)
        {
            SubmitChanges();
        }

        private void SubmitChanges()
        {

            NorthwindDataSource.SubmitChanges();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The message box shows before the submit starts, so it reflects the state beforehand.
            if (NorthwindDataSource.HasChanges)
            {
              
                MessageBox.Show("DDS has pending changes!!!");
                NorthwindDataSource.SubmitChanges();
            }
            else
            {
                MessageBox.Show("DDS has no pending changes!!!");
            }
        }
    }
}
