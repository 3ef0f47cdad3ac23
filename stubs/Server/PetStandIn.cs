// Stand-in for the game server's pet answers (not the game server): it keeps each role's pets, by the role's uid and
// the pet's slot, and answers the BP requests on them (LSSPROTO_PET_POINT_FUNC): "加点" spends the pet's points on
// its five BP values, "重置BP" gives them all back. Each change goes out as the pet update the client reads
// (LSSPROTO_UPDATE_PET_FUNC), then the request's answer; a request the pet's points do not cover changes nothing and gets no answer.
// It also answers, each as the pet update of the pets it changed: the five slots' fight/wait states
// (LSSPROTO_OPERATION_PET_FUNC, as the request gives them), a rename (LSSPROTO_CHANGE_PET_NAME_FUNC, the pet's own
// name) and a drop (LSSPROTO_DROP_PET_FUNC, the slot empties); and the ride requests (LSSPROTO_PET_RIDE_FUNC) with the
// role's ride state: the ride pets it has unlocked and the one it rides, which "改变骑乘状态" sets to the slot's pet
// (if it can be ridden) or takes off again.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;

public class PetStandIn
{
    readonly GameServerStandIn m_Server;

    /// <summary>Each role's pets as last sent, by the role's uid, then by slot index.</summary>
    public readonly Dictionary<string, Dictionary<int, Proto_PetInfo>> Pets = new Dictionary<string, Dictionary<int, Proto_PetInfo>>();
    /// <summary>Each role's ride state by its uid: the ride pets unlocked (pet id, level) and the pet ridden (RideId).</summary>
    public readonly Dictionary<string, Proto_SC_Pet_Ride> Rides = new Dictionary<string, Proto_SC_Pet_Ride>();

    public PetStandIn(GameServerStandIn server)
    {
        m_Server = server;
        server.Answer(LSSPROTO.LSSPROTO_PET_POINT_FUNC, body =>
        {
            var ask = Proto_CS_PetPoint.Parser.ParseFrom(body);
            lock (Pets) return Update(ask.KUid, ApplyPoint(ask));
        }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_PET_POINT_FUNC, body => GameServerStandIn.s_Before == null ? null : new Proto_SC_PetPoint { Type = Proto_CS_PetPoint.Parser.ParseFrom(body).Type });
        for (int slot = 0; slot < 5; slot++)
        {
            int index = slot;
            server.Answer(LSSPROTO.LSSPROTO_OPERATION_PET_FUNC, body =>
            {
                var ask = Proto_CS_OperationPet.Parser.ParseFrom(body);
                int state = new[] { ask.Pet1, ask.Pet2, ask.Pet3, ask.Pet4, ask.Pet5 }[index];
                lock (Pets)
                {
                    if (!PetsOf(ask.KUid).TryGetValue(index, out var pet) || pet.DepartureBattleStatus == state)
                        return null;
                    pet.DepartureBattleStatus = state;
                    return Update(ask.KUid, index, PROTO_PET_TYPE.PROTO_PET_TYPE_DEPARTUREBATTLESTATUS);
                }
            }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        }
        server.Answer(LSSPROTO.LSSPROTO_CHANGE_PET_NAME_FUNC, body =>
        {
            var ask = Proto_CS_ChangePetName.Parser.ParseFrom(body);
            lock (Pets)
            {
                if (!PetsOf(ask.KUid).TryGetValue(ask.Havepetindex, out var pet))
                    return null;
                pet.FreeName = ask.Name;
                return Update(ask.KUid, ask.Havepetindex, PROTO_PET_TYPE.PROTO_PET_TYPE_FREENAME);
            }
        }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_DROP_PET_FUNC, body =>
        {
            var ask = Proto_CS_DropPet.Parser.ParseFrom(body);
            lock (Pets) return PetsOf(ask.KUid).Remove(ask.Petindex) ? new Proto_SC_UpdatePet { KUid = ask.KUid, Index = ask.Petindex, Useflg = false } : null;
        }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        server.Answer(LSSPROTO.LSSPROTO_PET_RIDE_FUNC, body => Ride(Proto_CS_Pet_Ride.Parser.ParseFrom(body)));
    }

    /// <summary>
    /// Entering with a role: each of its five pet slots follows the enter reply, the empty ones as empty (so a role
    /// without pets has none fighting).
    /// </summary>
    public void AnswerEntering()
    {
        for (int slot = 0; slot < 5; slot++)
        {
            int index = slot;
            m_Server.Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
            {
                var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
                lock (Pets) return PetsOf(uid).ContainsKey(index) ? Update(uid, index) : new Proto_SC_UpdatePet { KUid = uid, Index = index, Useflg = false };
            }, LSSPROTO.LSSPROTO_UPDATE_PET_FUNC);
        }
        // then the skills of each pet it has
        for (int slot = 0; slot < 5; slot++)
        {
            int index = slot;
            m_Server.Answer(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, body =>
            {
                var uid = Proto_CS_SelectPlayerNo.Parser.ParseFrom(body).Cdkey;
                lock (Pets) return PetsOf(uid).TryGetValue(index, out var pet) ? Tech(uid, pet) : null;
            }, LSSPROTO.LSSPROTO_PET_TECH_FUNC);
        }
    }

    /// <summary>Sends a role's pet to the client whole (every field of the pet update, then its skills), and keeps it.</summary>
    public void SendPet(string uid, Proto_PetInfo pet)
    {
        Proto_SC_UpdatePet update;
        lock (Pets)
        {
            PetsOf(uid)[pet.Index] = pet.Clone();
            update = Update(uid, pet.Index);
        }
        m_Server.Push(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, update);
        m_Server.Push(LSSPROTO.LSSPROTO_PET_TECH_FUNC, Tech(uid, pet));
    }

    // A pet's skills as the client reads them: one entry a slot of the ten-slot skill bar (PetInfoPanel's, Com_PetSkill's),
    // each skill at its Index, the other slots empty (not in use).
    static Proto_SC_PetTech Tech(string uid, Proto_PetInfo pet)
    {
        var tech = new Proto_SC_PetTech { KUid = uid, Petindex = pet.Index };
        for (int slot = 0; slot < 10; slot++)
            tech.Skills.Add(pet.PetSkills.FirstOrDefault(s => s.Index == slot) ?? new Proto_TechData { Index = slot });
        return tech;
    }

    Dictionary<int, Proto_PetInfo> PetsOf(string uid) => Pets.TryGetValue(uid, out var pets) ? pets : Pets[uid] = new Dictionary<int, Proto_PetInfo>();

    // The slot whose pet the request changed, or -1 when nothing changed.
    int ApplyPoint(Proto_CS_PetPoint req)
    {
        if (!PetsOf(req.KUid).TryGetValue(req.Havepetindex, out var pet))
            return -1;
        if (req.Type == "加点")
        {
            int sum = req.Vital + req.Str + req.Tgh + req.Quick + req.Magic;
            if (sum == 0 || sum > pet.Pointvalue)
                return -1;
            pet.BpVital += req.Vital;
            pet.BpAtk += req.Str;
            pet.BpDef += req.Tgh;
            pet.BpQuick += req.Quick;
            pet.BpMagic += req.Magic;
            pet.Pointvalue -= sum;
        }
        else if (req.Type == "重置BP")
        {
            pet.Pointvalue += pet.BpVital + pet.BpAtk + pet.BpDef + pet.BpQuick + pet.BpMagic;
            pet.BpVital = pet.BpAtk = pet.BpDef = pet.BpQuick = pet.BpMagic = 0;
        }
        else
            return -1;
        return pet.Index;
    }

    Proto_SC_Pet_Ride Ride(Proto_CS_Pet_Ride ask)
    {
        lock (Pets)
        {
            if (!Rides.TryGetValue(ask.KUid, out var ride))
                Rides[ask.KUid] = ride = new Proto_SC_Pet_Ride();
            if (ask.Type == "改变骑乘状态" && PetsOf(ask.KUid).TryGetValue(ask.Index, out var pet) && pet.CanRide)
                ride.RideId = ride.RideId == pet.Id ? 0 : pet.Id;
            return new Proto_SC_Pet_Ride(ride) { Type = ask.Type, Tribe = ask.Tribe, KUid = ask.KUid };
        }
    }

    // The pet update for a role's slot: the given fields of the kept pet, or every field (none when index is -1).
    Proto_SC_UpdatePet Update(string uid, int index, params PROTO_PET_TYPE[] types)
    {
        if (index < 0) return null;
        var msg = new Proto_SC_UpdatePet { KUid = uid, Index = index, Useflg = true };
        foreach (PROTO_PET_TYPE type in types.Length > 0 ? types : Enum.GetValues(typeof(PROTO_PET_TYPE)))
            msg.Pets.Add(new Proto_PetData { Type = type, Pet = Pets[uid][index] });
        return msg;
    }
}
