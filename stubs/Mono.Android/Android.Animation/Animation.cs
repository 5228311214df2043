// Stand-in for Android.Animation (Mono.Android): so far only base types of bound classes that Java makes itself.
using System;
using Android.Runtime;

namespace Android.Animation
{
    [Register("android/animation/AnimatorListenerAdapter", DoNotGenerateAcw = true)]
    public abstract partial class AnimatorListenerAdapter : Java.Lang.Object
    {
        /// <summary>
        /// Only the handle constructor exists; Mono.Android also offers a parameterless one and
        /// overridable listener callbacks.
        /// </summary>
        protected AnimatorListenerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
    public partial class ValueAnimator : Java.Lang.Object
    {
        protected ValueAnimator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("android/animation/ValueAnimator$AnimatorUpdateListener", "", "")]
        public partial interface IAnimatorUpdateListener : IJavaObject
        {
            [Register("onAnimationUpdate", "(Landroid/animation/ValueAnimator;)V", "")]
            void OnAnimationUpdate(ValueAnimator animation);
        }
    }
}
