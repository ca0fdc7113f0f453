// The callables that the adapters in CompilerGenerated/MessageAdapters.cs take.
public delegate void GameObjectHandler(UnityEngine.GameObject gameObject);

public delegate void GameObjectCallback(UnityEngine.GameObject gameObject);

public delegate void ForceHandler(UnityEngine.Vector3 force);

public delegate void ForceCallback(UnityEngine.Vector3 force);
