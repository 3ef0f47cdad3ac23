// Stand-in for UniRx's MessageBroker: Publish hands a message at once to every current Receive<T>
// subscriber of its type.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public class MessageBroker
    {
        public static readonly MessageBroker Default = new MessageBroker();

        private readonly Dictionary<Type, object> m_Subjects = new Dictionary<Type, object>();

        public void Publish<T>(T message)
        {
            object subject;
            lock (m_Subjects)
            {
                m_Subjects.TryGetValue(typeof(T), out subject);
            }
            (subject as Subject<T>)?.OnNext(message);
        }

        public IObservable<T> Receive<T>()
        {
            lock (m_Subjects)
            {
                if (!m_Subjects.TryGetValue(typeof(T), out var subject))
                {
                    subject = new Subject<T>();
                    m_Subjects.Add(typeof(T), subject);
                }
                // Hands back the plain Subject<T>, where UniRx stores a synchronized subject and
                // returns it through AsObservable.
                return (Subject<T>)subject;
            }
        }
    }
}
