/*
 * Server-side flag spawner. Two seconds after the server starts it places one flag. Each call to
 * restar then counts one flag down, and when the count reaches zero it spawns the next wave from a
 * fixed size table while advancing seguimiento. Flags go to scene objects named BanderaPosicion0
 * to BanderaPosicion49, picked at random. array marks the slots used in a wave so two flags of one
 * wave don't share a spot, and each flag is created locally and then replicated with
 * NetworkServer.Spawn.
 */
using UnityEngine;
using UnityEngine.Networking;

public class scriptControlBanderas : NetworkBehaviour {
    public GameObject banderaPrefab;
    /// <summary>
    /// Flags still standing in the current wave; restar counts it down.
    /// </summary>
    public int numberOfBanderas;
    private GameObject banderitasPrefab;
    public Transform sp;
    private int numeroPosiciones;
    private Transform sp3;
    public GameObject sp1;
    private int entero;
    public string variable;
    /// <summary>
    /// Slot-used marks indexed by position number. Only 0 to 49 are ever drawn, and every mark is
    /// cleared after each wave.
    /// </summary>
    public int[] array = new int[100];
    /// <summary>
    /// Wave stage: 1 after the first flag, 2 to 15 while waves run, 100 once the table ends, and
    /// 101 after generarSeguimiento.
    /// </summary>
    public int seguimiento;
    public string elGanador; 

    public override void OnStartServer()
    {
        // OnStartServer runs only on the server instance, so flags are created only there. Invoke
        // by name delays the first wave by 2 s.
        Invoke("instanciar", 2f);
    }
    public void instanciar()
    {   //bandera 1
        int numBandRetorno = 1;
        numberOfBanderas = numBandRetorno;
        seguimiento = 1; //está en el nivel 1
         for(int f = 0; f < numberOfBanderas; ++f) 
        {
            // Random.Range with ints excludes the upper bound, so entero is 0 to 49. Each of those
            // names needs a matching scene object, because a null result from GameObject.Find
            // would throw at .transform.
            entero = Random.Range(0, 50);
            variable = "BanderaPosicion" + entero.ToString();
            if (array[entero] == 0)
            {
                sp = GameObject.Find(variable).transform;
                array[entero] = 1;
                Quaternion spawnRotieshon = Quaternion.Euler(0f, 0f, 0f);
                GameObject banderaCentro = (GameObject)Instantiate(banderaPrefab, sp.transform.position, spawnRotieshon);
                NetworkServer.Spawn(banderaCentro);
            }
            else
            {
                // A taken slot steps f back so the same pass draws again. When f is 0 there is no
                // step back, and the loop moves on.
                if(f >0)
                --f;
            }
        }

        // Clearing the marks lets the next wave reuse any position.
        for (int g = 0; g < 100; g++)
        {
            array[g] = 0;
            numberOfBanderas = numBandRetorno;
        }
    }

    public void restar()
    {
        // This guard keeps the count from going below zero.
        if (numberOfBanderas > 0)
        {
            numberOfBanderas--;
        }

        // Example: at seguimiento 3, removing the last flag brings the count to 0 and calls
        // instanciarEnEjecucion(4, 4). Four flags appear and stage 4 begins, and after those four
        // are gone, eight more come at stage 5.
        if (numberOfBanderas == 0) //enciende más banderas
        {
          
            // Table of stage to (flags, next stage): 1→(1,2), 2→(1,3), 3→(4,4), 4→(8,5), 5→(3,6),
            // 6→(18,7), 7→(21,8), 8→(1,9), 9→(1,10), 10→(2,11), 11→(3,12), 12→(1,13), 13→(4,14),
            // 14→(1,15).
            if (seguimiento == 1)
            {
                instanciarEnEjecucion(1, 2);
            }
            else
            {
                if (seguimiento == 2)
                {
                    instanciarEnEjecucion(1, 3);
                }
                else
                {
                    if (seguimiento == 3)
                    {
                        instanciarEnEjecucion(4, 4);
                    }
                    else
                    {
                        if (seguimiento == 4)
                        {
                            instanciarEnEjecucion(8, 5);
                        }
                        else
                        {
                            if (seguimiento == 5)
                            {
                                instanciarEnEjecucion(3, 6);
                            }
                            else
                            {
                                if (seguimiento == 6)
                                {
                                    instanciarEnEjecucion(18, 7);
                                }
                                else
                                {
                                    if (seguimiento == 7)
                                    {
                                        instanciarEnEjecucion(21, 8);
                                    }
                                    else
                                    {
                                        if(seguimiento == 8)
                                        {
                                            instanciarEnEjecucion(1, 9);
                                        }
                                        else
                                        {
                                            if(seguimiento == 9)
                                            {
                                                instanciarEnEjecucion(1, 10);
                                            }
                                            else
                                            {
                                                if(seguimiento == 10)
                                                {
                                                    instanciarEnEjecucion(2, 11);
                                                }
                                                else
                                                {
                                                    if(seguimiento == 11)
                                                    {
                                                        instanciarEnEjecucion(3, 12);
                                                    }
                                                    else
                                                    {
                                                        if(seguimiento == 12)
                                                        {
                                                            instanciarEnEjecucion(1, 13);
                                                        }
                                                        else
                                                        {
                                                            if(seguimiento == 13)
                                                            {
                                                                instanciarEnEjecucion(4, 14);
                                                            }
                                                            else
                                                            {
                                                                if(seguimiento == 14)
                                                                {
                                                                    instanciarEnEjecucion(1, 15);
                                                                }
                                                                else
                                                                {
                                                                    if(seguimiento == 15)
                                                                    {
                                                                        // Stage 15 spawns nothing and moves to 100. At 100
                                                                        // or 101 the count stays 0 and no branch matches, so
                                                                        // later calls spawn nothing.
                                                                        seguimiento = 100;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


        }

        }

    /// <summary>
    /// Returns the current stage without changing it.
    /// </summary>
    public int conocerSeguimiento()
    {
        return seguimiento;
    }

    //aparece más banderas durante la ejecución!
    public void instanciarEnEjecucion(int n, int nn)
    {
        // Sets the wave size and the stage before placing flags, so restar counts down the new
        // wave and picks the next table entry from the new stage.
        numberOfBanderas = n;
        seguimiento = nn;
        for (int f = 0; f < numberOfBanderas; ++f)
        {
            entero = Random.Range(0, 50);
            variable = "BanderaPosicion" + entero.ToString();
            if (array[entero] == 0)
            {
                sp = GameObject.Find(variable).transform;
                array[entero] = 1;
                Quaternion spawnRotieshon = Quaternion.Euler(0f, 0f, 0f);
                GameObject banderaCentro = (GameObject)Instantiate(banderaPrefab, sp.transform.position, spawnRotieshon);
                NetworkServer.Spawn(banderaCentro);
            }
            else
            {
                // Same step-back rule as in instanciar: a taken slot repeats the pass, except when
                // f is 0.
                if (f > 0)
                    --f;
            }
        }

        // The marks are cleared only after the whole wave is placed, so positions are unique
        // within a wave but free again for the next one.
        for (int g = 0; g < 100; g++)
        {
            array[g] = 0;
            numberOfBanderas = n;
        }

    }
    /// <summary>
    /// Moves the stage to 101, outside the table, so restar no longer spawns waves.
    /// </summary>
    public void generarSeguimiento()
    {
        seguimiento = 101;
    }

    /// <summary>
    /// Spawns numberOfBanderas − 1 copies of banderitasPrefab at the fixed point (175, 0, 9) with
    /// no rotation. The random name and the "prueba" lookups do not change that point.
    /// </summary>
    public void instanciarOld()
    {

        for (int z = 1; z < numberOfBanderas; ++z)
        {
            entero = Random.Range(-numeroPosiciones, numeroPosiciones);
            string variable = "BanderaPosicion" + entero;
            sp3 = GameObject.FindGameObjectWithTag("prueba").transform;
            sp1 = GameObject.FindGameObjectWithTag("prueba");
            Quaternion spawnRotieshon = Quaternion.Euler(0f, 0f, 0f);
            GameObject banderitas = (GameObject)Instantiate(banderitasPrefab, new Vector3(175f, 0f, 9f), spawnRotieshon);
            NetworkServer.Spawn(banderitas);
        }
    }
}
