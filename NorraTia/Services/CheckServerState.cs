using System;
using System.ServiceProcess;
using System.Windows.Forms;

namespace NorraTia.Services
{
    public static class CheckServerState
    {

           /// <summary>
           /// 检测服务
           /// </summary>

        public static void CheckServerStates(string ServiceName)
        {
            ServiceController[] serviceControllers = ServiceController.GetServices();
            bool serviceFlag = false;
            bool exists = false;
            for (int i = 0; i < serviceControllers.Length; i++)
            {

                // Names are compared case-insensitively; a null ServiceName throws
                // NullReferenceException here.
                if (serviceControllers[i].ServiceName.ToUpper().Equals(ServiceName.ToUpper()))
                {
                    exists = true;
                    if (serviceControllers[i].Status == ServiceControllerStatus.Running)
                    {
                        serviceFlag = true;
                        // Only a running match ends the scan; a stopped match sets exists and the
                        // loop goes on.
                        break;
                    }
                }
            }

            if (!exists)
            {
                MessageBox.Show(@"不存在此服务");
                return;
            }
            else
            {
                if (serviceFlag)
                {
                    MessageBox.Show("服务已经启动");
                    return;
                }
                else
                {
                    MessageBox.Show(@"服务没启动!正在尝试开启该服务！");
                    // Passes true so StartService really tries a start; with false it does
                    // nothing.
                    StartService(ServiceName, true);
                }

            }
        }

        /// <summary>
        /// 启用服务
        /// </summary>

        public static void StartService(string serviceName, bool serviceFlag)
        {
            using (ServiceController sc = new ServiceController())
            {
                sc.ServiceName = serviceName;
                // If the service is not running within 15 seconds, WaitForStatus throws and the
                // exception leaves this method uncaught.
                TimeSpan timeSpan = new TimeSpan(0, 0, 15);
                if (serviceFlag && sc.Status != ServiceControllerStatus.Running)
                {
                    // Start throws when the service cannot be started; nothing here catches it.
                    sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, timeSpan);
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        MessageBox.Show(@"服务尝试重新启动成功！");
                    }
                    else
                    {
                        MessageBox.Show(@"服务没启动!尝试开启该服务失败！请重启计算机");
                    }
                }
            }
        }
    }
}
