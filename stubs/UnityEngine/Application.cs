// A stand-in for Unity's engine, not the engine: Application, SceneManager and the frame loop that runs the
// scripts (scene loads, 2D physics, Start and Update, Destroy), one frame at a time as the host asks.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get; private set; }

        /// <summary>
        /// Here Quit destroys every object at once and clears isPlaying so the host loop stops;
        /// Unity closes the player and ignores the call in the editor.
        /// </summary>
        public static void Quit()
        {
            foreach (GameObject gameObject in Object.scene.ToList())
            {
                Object.DestroyNow(gameObject);
            }
            isPlaying = false;
        }

        // Host: ends any run and starts a new one, which loads the scene at its first frame.
        public static void Start(string scene)
        {
            Quit();
            Time.timeScale = 1;
            Input.EndFrame(true);
            isPlaying = true;
            SceneManager.LoadScene(scene);
        }

        // Host: one frame of 1/60 s.
        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60;
            SceneManager.LoadPending();
            // Physics steps once per frame with deltaTime, unlike Unity, which steps it on its own
            // fixed timestep.
            Physics2D.Step();
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.gameObject.activeInHierarchy && !Object.doomed.Contains(behaviour.gameObject))
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Object.Send(behaviour, "Start");
                    }
                    Object.Send(behaviour, "Update");
                }
            }
            foreach (GameObject gameObject in Object.doomed)
            {
                Object.DestroyNow(gameObject);
            }
            Object.doomed.Clear();
            Input.EndFrame(false);
        }
    }

    // Falling bodies that land on solid boxes, and trigger contacts between boxes.
    internal static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            float dt = Time.deltaTime;
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                Collider2D box = body.GetComponent<Collider2D>();
                float bottom = box.min.y;
                body.transform.position = body.transform.position + new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0);
                foreach (Collider2D floor in colliders)
                {
                    // Only landing on top is resolved: a falling solid body stops on a box, but
                    // nothing is pushed sideways or up and no OnCollisionEnter2D is sent, unlike
                    // Unity.
                    if (body.velocity.y <= 0 && !box.isTrigger && !floor.isTrigger && floor != box && box.OverlapsAcross(floor)
                        && bottom >= floor.max.y - 0.01f && box.min.y < floor.max.y)
                    {
                        body.transform.position = body.transform.position + new Vector3(0, floor.max.y - box.min.y, 0);
                        body.velocity.y = 0;
                    }
                }
            }

            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b) && (HasBody(a.transform) || HasBody(b.transform)))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now.Except(contacts))
            {
                Tell(a, b, "OnTriggerEnter2D");
            }
            foreach ((Collider2D a, Collider2D b) in contacts.Except(now))
            {
                Tell(a, b, "OnTriggerExit2D");
            }
            contacts = now;
        }

        private static bool HasBody(Transform transform)
        {
            return transform != null && (transform.GetComponent<Rigidbody2D>() != null || HasBody(transform.parent));
        }

        private static void Tell(Collider2D a, Collider2D b, string message)
        {
            foreach (MonoBehaviour behaviour in a.GetComponents<MonoBehaviour>())
            {
                Object.Send(behaviour, message, b);
            }
            foreach (MonoBehaviour behaviour in b.GetComponents<MonoBehaviour>())
            {
                Object.Send(behaviour, message, a);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pending;
        private static Scene active;

        // Host: what Unity reads from a scene file, given as code that builds the scene's objects.
        public static void AddScene(string name, Action build)
        {
            builders[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string name)
        {
            pending = name;
        }

        /// <summary>
        /// Returns nothing here and loads at the next frame like LoadScene; Unity's returns an
        /// AsyncOperation.
        /// </summary>
        public static void LoadSceneAsync(string name)
        {
            pending = name;
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            foreach (GameObject gameObject in Object.scene.Where(g => !g.kept && g.transform.parent == null).ToList())
            {
                Object.DestroyNow(gameObject);
            }
            Physics2D.contacts.Clear();
            int first = Object.scene.Count;
            Object.building = true;
            builders[pending]();
            Object.building = false;
            active.name = pending;
            pending = null;
            foreach (GameObject gameObject in Object.scene.Skip(first).Where(g => g.transform.parent == null).ToList())
            {
                Object.Wake(gameObject);
            }
        }
    }
}
