using System;
using System.Windows.Forms;
using System.Threading;
using Cyleno.Backup.Enterprise.Core;
using Cyleno.Backup.Core;
using Cyleno.Backup.Common;
using System.ServiceProcess;

namespace VBRCatalogTools
{
    //! Основной класс.
    public partial class Form1 : Form, ICatalogToolsView
    {
        /// <summary>
        /// Вспомогательный тип - делегат функции CleanupOfflineRestorePointsCallback.
        /// </summary>
        private delegate void CleanupOfflineRestorePointsDelegate();

        /// <summary>
        /// Текущий объект, который занимается всеми вычислениями и манипулированием с БД.
        /// </summary>
        private CVBRCatalogTools m_tools;
        /// <summary>
        /// Объект, отслеживащий статистику выполнения.
        /// </summary>
        CStatTracker m_statTracker;
        /// <summary>
        /// Объект синхронизации.
        /// </summary>
        private readonly object m_lock = new object();

        /// <summary>
        /// Флаг того, работает ли сейчас наша задача.
        /// </summary>
        private bool m_working = false;
        /// <summary>
        /// Флаг того, можно ли обновлять статистическую информацию на форме. 
        /// Например, при остановке удаления ставим этот флаг в false, 
        /// чтобы информация на форме не менялась и оставалась после момента остановки.
        /// </summary>
        private bool m_canUpdateView = true;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            Disposed += new EventHandler(Form1_Disposed);

            m_tools = new CVBRCatalogTools();
            m_statTracker = new CStatTracker(this);

            UpdateControlStates();

            // Processed count comes first, e.g. "3 of 10".
            m_vmsStatPattern = "{0} of {1}";
            m_rpStatPattern = "{0} of {1} restore points are processed";
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Cleanup offline restore points".
        /// </summary>
        /// <param name="sender">Объект-отправитель события.</param>
        /// <param name="e">Параметры события.</param>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (Informer.AskYesNo("Are you sure?") != Answer.Yes)
                    return;

                CleanupOfflineRestorePointsDelegate deleg = new CleanupOfflineRestorePointsDelegate(CleanupOfflineRestorePointsCallback);
                // Set before the delegate starts so the completion callback's reset to false
                // cannot be overwritten by this assignment.
                m_working = true;
                // The completion callback runs on a pool thread, so the UI refresh is marshalled
                // back with BeginInvoke.
                deleg.BeginInvoke(ar => { m_working = false; m_statTracker.Stop(); this.BeginInvoke(new MethodInvoker(UpdateControlStates)); }, null);
                UpdateControlStates();

                Log.Message("Started!");
            }
            catch(Exception ex)
            {
                Log.Exception(ex, null);
                Informer.Exception(ex, CExceptionUtil.GetRealException(ex).Message, "VBRCatalogTools");
            }
        }

        /// <summary>
        /// Метод, который должен вызывать для изменения статуса нашей работы. Это нужно для отображения пользователю информации о том, что сейчас происходит.
        /// </summary>
        /// <param name="text">Текст статуса или стадии, которую наша программа проходит сейчас.</param>
        private void ChangeStatusText(string text)
        {
            // BeginInvoke does not block the worker, so the status may appear slightly later.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                m_lblStatus.Text = text;
            }));
        }

        /// <summary>
        /// Этот метод реализует "тело" нашей операции. Работает в асинхронном режиме - в дочернем потоке.
        /// </summary>
        private void CleanupOfflineRestorePointsCallback()
        {
            try
            {
                ChangeStatusText("Stopping services...");
                try
                {
                    // The catalog service is stopped first and started last, the reverse of the
                    // manager. If the first stop throws, the second is not attempted, and the
                    // cleanup still proceeds.
                    CVBRCatalogTools.StopService(WellKnownServices.CatalogDataSvc);
                    CVBRCatalogTools.StopService(WellKnownServices.EnterpriseMngrSvc);
                }
                catch (Exception ex)
                {
                    Log.Exception(ex, "Failed to stop services");
                    Informer.Message("Please, stop 'Cyleno Backup Enterprise Manager' and 'Cyleno Guest Catalog Service' services manually.");
                }
                ChangeStatusText("");

                try
                {
                    using (var cleanuper = m_tools.CreateOfflinePointsCleanuper())
                    {
                        m_statTracker.StartTracking(cleanuper);

                        // GetOldestLocalDate runs before the cleanup. If it throws, the services
                        // stopped above are still restarted by the finally block.
                        cleanuper.CleanupOfflineRestorePoints(GetOldestLocalDate());
                        // Stop is disabled once the cleanup returns, so it cannot be pressed while the
                        // cleanuper is disposed and the services restart.
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            m_btnStop.Enabled = false;
                        }));
                    }
                }
                finally
                {
                    ChangeStatusText("Starting services...");
                    try
                    {
                        CVBRCatalogTools.StartService(WellKnownServices.EnterpriseMngrSvc);
                        CVBRCatalogTools.StartService(WellKnownServices.CatalogDataSvc);
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(ex, "Failed to start services");
                        Informer.Message("Please, start 'Cyleno Backup Enterprise Manager' and 'Cyleno Guest Catalog Service' services.");
                    }
                    ChangeStatusText("");
                }
            }
            catch (Exception ex)
            {
                // Every exception from the body is logged and shown to the user.
                Log.Exception(ex, "Cleanup failed.");
                Informer.Exception(ex, CExceptionUtil.GetRealException(ex).Message, "VBRCatalogTools");
            }
            Log.Message("Thread is completed.");
        }

        /// <summary>
        /// Получить "самую старую дату", которую можно использовать для циферок offlin-местоположения записей. Если дата заметно старше, чем это задано, то такое местоположение можно удалить. Нужно для того, чтобы определить, какие же записи можно удалять.
        /// </summary>
        /// <returns>Самая старая дата.</returns>
        private DateTime GetOldestLocalDate()
        {
            // Default cutoff: 1800 days (about 4.9 years) before now. With the box checked and
            // "30", it is 30 days before now.
            int days = 1800;

            if (m_chkDeleteLimit.Checked)
            {
                // Int32.Parse throws on empty or non-numeric text. A value above about 10.6
                // million days makes TimeSpan.FromDays throw. A negative value moves the cutoff
                // into the future.
                days = Int32.Parse(m_txtDeleteLimit.Text);
            }
            TimeSpan timespan = TimeSpan.FromDays(days);
            Log.Message("Delete limit is set to [{0}] days", timespan.TotalDays);

            return DateTime.Now.Subtract(timespan);
        }

        /// <summary>
        /// Обработчик удаления формы. Необходимо для того, чтобы корректно освободить ресурсы и остановить работу.
        /// </summary>
        /// <param name="sender">Отправитель события.</param>
        /// <param name="e">Параметры.</param>
        private void Form1_Disposed(object sender, EventArgs e)
        {
            bool lockTaken = false;
            try
            {
                // lockTaken ensures Monitor.Exit runs only if the lock was actually acquired.
                Monitor.Enter(m_lock, ref lockTaken);

                m_statTracker.Stop();
                m_tools.Dispose();
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_lock);
                }
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        /// <summary>
        /// Обновить состояния элементов управления на форме. Оно обычно зависит от каких-то внешних условий и параметров.
        /// </summary>
        private void UpdateControlStates()
        {
            bool trackerRunning = false;
            bool stopRequested = false;

            var cleanuper = m_tools.GetOfflinePointsCleanuper();
            stopRequested = cleanuper != null && cleanuper.IsStopRequested;
            trackerRunning = m_statTracker.IsRunning;

            m_btnStart.Enabled = m_chkDeleteLimit.Enabled = !m_working;
            m_txtDeleteLimit.Enabled = m_lblDeleteLimit.Enabled = (m_btnStart.Enabled && m_chkDeleteLimit.Checked);
            // Stop is available only while the tracker runs and no stop has been requested yet.
            m_btnStop.Enabled = trackerRunning && !stopRequested;
        }

        void ICatalogToolsView.SetCurerntProcessedVm(string vmName)
        {
            if (m_canUpdateView)
            {
                // Invoke blocks the worker until the label is updated on the UI thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    m_lblVmName.Text = vmName;
                }));
            }
        }

        string m_vmsStatPattern;

        void ICatalogToolsView.SetProcessedVms(int vmsCount, int processedVmsCount)
        {
            if (m_canUpdateView)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    m_lblStatVms.Text = String.Format(m_vmsStatPattern, processedVmsCount, vmsCount);
                }));
            }
        }

        string m_rpStatPattern;

        void ICatalogToolsView.SetProcessedRestorePoints(int totalPointsCount, int processedPointsCount)
        {
            if (m_canUpdateView)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    m_lblStatPoints.Text = String.Format(m_rpStatPattern, processedPointsCount, totalPointsCount);
                }));
            }
        }

        private void m_btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                // While the UI thread waits in WaitForStop below, a synchronous Invoke from the
                // worker would wait on it. Clearing this flag makes the view setters skip Invoke,
                // and it also freezes the statistics as they were at the moment of stopping.
                m_canUpdateView = false;

                using (PleaseWaitForm progressBarForm = PleaseWaitForm.Show(this))
                {
                    COfflinePointsCleanuper cleanuper = m_tools.GetOfflinePointsCleanuper();
                    if (cleanuper != null)
                    {
                        cleanuper.SetStopRequest();
                        m_statTracker.WaitForStop();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex, "Failed to stop.");
            }
            finally
            {
                // Runs even if stopping fails, so progress updates always resume.
                m_canUpdateView = true;
                UpdateControlStates();
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void m_lblStatVms_TextChanged(object sender, EventArgs e)
        {
            // Each progress update from the worker also refreshes the button states.
            UpdateControlStates();
        }

        private void m_lblVmName_TextChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void m_lblStatPoints_TextChanged(object sender, EventArgs e)
        {
            UpdateControlStates();
        }

        private void label2_Click_1(object sender, EventArgs e)
        {

        }
    }
}
