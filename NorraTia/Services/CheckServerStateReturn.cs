using System;
using System.ServiceProcess;

namespace NorraTia.Services
{
   /// <summary>
   /// failCount counts checks in a row that found the service not running. It resets to 0 only when a
   /// check finds it running, and a missing service leaves it unchanged.
   /// </summary>
   public static class CheckServerStateReturn
    {/// <summary>
        /// 检测服务
        /// </summary>

        public static int failCount=0;
        /// <summary>
        /// Returns a status text rather than showing it, so the caller decides how to display it.
        /// </summary>
        public static string CheckServerStates(string ServiceName)
        {
            ServiceController[] serviceControllers = ServiceController.GetServices();
            bool serviceFlag = false;
            bool exists = false;
            for (int i = 0; i < serviceControllers.Length; i++)
            {

                if (serviceControllers[i].ServiceName.ToUpper().Equals(ServiceName.ToUpper()))
                {
                    exists = true;
                    if (serviceControllers[i].Status == ServiceControllerStatus.Running)
                    {
                        serviceFlag = true;
                        break;
                    }
                }
            }

            if (!exists)
            {
                return "检测到服务" + ServiceName + "不存在！" ;
            }
            else
            {
                if (serviceFlag)
                {
                    failCount = 0;
                    return "检测到服务" + ServiceName + "状态：已启动！" ;
                }
                else
                {
                   failCount++;
                    // StartService runs while the string is built, so the restart happens before
                    // this returns. failCount is appended with no separator, e.g. a third failure in a
                    // row ends with "...3".
                    return "检测到服务" + ServiceName + "状态：未启动/启动异常！\n " + "正在尝试重新启动该服务。。。\r\n"+StartService(ServiceName, true)+ failCount;

                }

            }
        }

        /// <summary>
        /// 启用服务
        /// </summary>
        public static string StartService(string serviceName, bool serviceFlag)
        {
            using (ServiceController sc = new ServiceController())
            {
                sc.ServiceName = serviceName;
                TimeSpan timeSpan = new TimeSpan(0, 0, 15);
                if (serviceFlag && sc.Status != ServiceControllerStatus.Running)
                {
                    sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, timeSpan);
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        return "服务" + serviceName + "已成功重新启动！";
                    }
                    else
                    {
                        return "尝试开启该服务失败。。。。。。";
                    }
                }
            }
            // Empty when serviceFlag is false or the service was already running when queried.
            return "";
        }
    }
}
