using System;
using System.Runtime.InteropServices;

namespace ElvoRio
{
    public static partial class BFNativeInterfaceHelpers
    {
        /// <summary>The TaskbarList COM class; cast a new one to BFNativeInterfaces.ITaskbarList / ITaskbarList3.</summary>
        [ComImport, Guid("56FDF344-FD6D-11D0-958A-006097C9A090")]
        public class CTaskbarList
        {
        }

        /// <summary>A new taskbar list, HrInit already called, in a holder that releases it when releaseOnDispose.</summary>
        public static pIJO.AIJB<BFNativeInterfaces.ITaskbarList3> GetITaskbarList3_CallsHrInit(bool releaseOnDispose)
        {
            return NewTaskbarList<BFNativeInterfaces.ITaskbarList3>(releaseOnDispose, list => list.HrInit());
        }

        /// <summary>A new taskbar list (the first version), HrInit already called, in a holder that releases it when releaseOnDispose.</summary>
        public static pIJO.AIJB<BFNativeInterfaces.ITaskbarList> GetITaskbarList_CallsHrInit(bool releaseOnDispose)
        {
            return NewTaskbarList<BFNativeInterfaces.ITaskbarList>(releaseOnDispose, list => list.HrInit());
        }

        private static pIJO.AIJB<T> NewTaskbarList<T>(bool releaseOnDispose, Func<T, BFNativeEnums.HResultCodesEnum> hrInit) where T : class
        {
            var holder = new pIJO.AIJB<T>(releaseOnDispose, typeof(T).Name, (T)(object)new CTaskbarList());
            try
            {
                Melvorix.ExceptionHelper.RsC(hrInit(holder.kIJ3()), typeof(T).Name + ".HrInit", "");
                return holder;
            }
            catch
            {
                holder.Dispose();
                throw;
            }
        }
    }
}
