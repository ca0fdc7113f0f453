/*
 * Wraps typed delegates so they can be stored or called as plain System.Action values. Each
 * adapter keeps the wrapped delegate in a field, and its static Adapt builds a new adapter and
 * returns an Action bound to that instance's Invoke. The two adapters taking an object message
 * convert it to a GameObject before calling. The two taking a Vector3 pass the force straight
 * through.
 */
using System;
namespace CompilerGenerated
{
    [Serializable]
    internal sealed class GameObjectHandlerAdapter
    {
        
        protected GameObjectHandler handler;
        
        public GameObjectHandlerAdapter(GameObjectHandler from)
        {
            this.handler = from;
        }
        
        public void Invoke(object message)
        {
            // Casts directly when the message already is a GameObject; otherwise converts it
            // through the Boo runtime's Coerce before the handler sees it.
            this.handler(message is UnityEngine.GameObject ? (UnityEngine.GameObject)message : (UnityEngine.GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(message, typeof(UnityEngine.GameObject)));
        }
        
        public static System.Action<object> Adapt(GameObjectHandler from)
        {
            // Each call allocates a fresh adapter, so two Adapt calls on the same handler yield
            // Actions that compare unequal, which matters when removing one from an event.
            return new System.Action<object>(new GameObjectHandlerAdapter(from).Invoke);
        }
    }
    
    [Serializable]
    internal sealed class GameObjectCallbackAdapter
    {
        
        protected GameObjectCallback callback;
        
        public GameObjectCallbackAdapter(GameObjectCallback from)
        {
            this.callback = from;
        }
        
        public void Invoke(object message)
        {
            // Same conversion as the handler adapter above, applied to the callback.
            this.callback(message is UnityEngine.GameObject ? (UnityEngine.GameObject)message : (UnityEngine.GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(message, typeof(UnityEngine.GameObject)));
        }
        
        public static System.Action<object> Adapt(GameObjectCallback from)
        {
            return new System.Action<object>(new GameObjectCallbackAdapter(from).Invoke);
        }
    }
    
    [Serializable]
    internal sealed class ForceHandlerAdapter
    {
        
        protected ForceHandler handler;
        
        public ForceHandlerAdapter(ForceHandler from)
        {
            this.handler = from;
        }
        
        public void Invoke(UnityEngine.Vector3 force)
        {
            // The Vector3 arrives by value and is handed on unchanged.
            this.handler.Invoke(force);
        }
        
        public static System.Action<UnityEngine.Vector3> Adapt(ForceHandler from)
        {
            return new System.Action<UnityEngine.Vector3>(new ForceHandlerAdapter(from).Invoke);
        }
    }
    
    [Serializable]
    internal sealed class ForceCallbackAdapter
    {
        
        protected ForceCallback callback;
        
        public ForceCallbackAdapter(ForceCallback from)
        {
            this.callback = from;
        }
        
        public void Invoke(UnityEngine.Vector3 force)
        {
            this.callback.Invoke(force);
        }
        
        public static System.Action<UnityEngine.Vector3> Adapt(ForceCallback from)
        {
            // Like the other Adapt methods, the returned Action keeps its adapter, and so the
            // callback, alive.
            return new System.Action<UnityEngine.Vector3>(new ForceCallbackAdapter(from).Invoke);
        }
    }
}
