/*
 * Every notification method has an empty body, so calls schedule or clear nothing.
 */
using System;
using UnityEngine;
public class NotificationMrg : SingletonTemplate<NotificationMrg> {
    public void pushNotificationFromSpecifiedtime(string message, DateTime newDate, bool isRepeat) {
    }

    public void pushNotificationEveryday(string message, int hour, bool isRepeat = true) {
    }

    public void CleanNotification() {

    }
}
