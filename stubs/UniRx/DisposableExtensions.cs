// Stand-in for UniRx (DisposableExtensions.AddTo): tie a subscription's life to a GameObject.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class DisposableExtensions
    {
        // Live AddTo links. PlayerLoop.Reset destroys the scene without raising GameObject.Destroyed,
        // so on Resetting the links whose object is gone are disposed here.
        private static readonly List<Link> links = new List<Link>();

        static DisposableExtensions()
        {
            PlayerLoop.Resetting += DisposeDestroyed;
        }

        /// <summary>Disposes when the component's GameObject is destroyed (at once if it already is).</summary>
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            if (component == null)
            {
                disposable.Dispose();
                return disposable;
            }
            return disposable.AddTo(component.gameObject);
        }

        /// <summary>Disposes when the GameObject is destroyed (at once if it already is).</summary>
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null)
            {
                disposable.Dispose();
                return disposable;
            }
            var link = new Link { Owner = gameObject, Disposable = disposable };
            links.Add(link);
            gameObject.Destroyed += () =>
            {
                links.Remove(link);
                disposable.Dispose();
            };
            return disposable;
        }

        private static void DisposeDestroyed()
        {
            foreach (Link link in links.ToArray())
            {
                if (link.Owner == null)
                {
                    links.Remove(link);
                    link.Disposable.Dispose();
                }
            }
        }

        private sealed class Link
        {
            public GameObject Owner;
            public IDisposable Disposable;
        }
    }
}
