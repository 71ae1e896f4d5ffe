/*
 * Parameterless callback types for reporting that an event succeeded or failed.
 */
using UnityEngine;

public delegate void EventSuccess();

public delegate void EventFail();
