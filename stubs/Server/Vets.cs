// Stand-in for the shop's HTTP API (not reachable here): the vet clinic directory (/vets/vetclinics,
// /vets/vetnames/{clinic}) and the signed-in user's vets (accountmanagement/users/self/vets).
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;

namespace Solvonix.StubServer
{
    public static class Vets
    {
        public static void Map(WebApplication app)
        {
            app.Api("GET", "/vets/vetclinics", r =>
            {
                int.TryParse(r.Q("page"), out var page);
                int.TryParse(r.Q("limit"), out var limit);
                page = Math.Max(page, 1);
                limit = limit <= 0 ? 20 : limit;
                var radius = double.TryParse(r.Q("radius"), out var rad) ? rad : 30;
                var found = r.Db.Clinics.AsEnumerable();
                Func<Clinic, double> dist = c => 0;
                if (!J.Blank(r.Q("zip_code")))
                {
                    // The app sends what was typed in "Clinic Name or Zip Code" as zip_code: what is no known ZIP is a name.
                    if (!r.Db.Zips.TryGetValue(r.Q("zip_code").Trim(), out var z)) found = found.Where(c => c.Name.Contains(r.Q("zip_code").Trim(), StringComparison.OrdinalIgnoreCase));
                    else dist = c => StoreLocator.Miles(z.Lat, z.Lng, c.Lat, c.Lng);
                    found = found.Where(c => dist(c) <= radius);
                }
                if (!J.Blank(r.Q("name")))
                    found = found.Where(c => c.Name.Contains(r.Q("name").Trim(), StringComparison.OrdinalIgnoreCase));
                if (r.Q("includeAll") == "False")
                    found = found.Where(c => !c.WrittenRxOnly);
                var all = found.OrderBy(dist).ToList();
                var items = all.Skip((page - 1) * limit).Take(limit).Select(c => ClinicJson(c, dist(c))).ToList();
                // The page asks for a vet to be chosen when every clinic found takes prescriptions only with a vet named.
                return new { page, limit, total_Items = all.Count, page_Items = items.Count, items, veterinarianRequired = all.Count > 0 && all.All(c => c.VetRequired) };
            });
            app.Api("GET", "/vets/vetnames/{clinic}", r =>
            {
                var c = r.Db.Clinics.FirstOrDefault(x => x.Id.ToString() == r.R("clinic")) ?? throw Http.NotFound("The clinic");
                return new { page = 1, limit = c.Vets.Count, total_Items = c.Vets.Count, page_Items = c.Vets.Count, items = c.Vets.Select(VetJson) };
            });

            app.Api("GET", "/accountmanagement/users/self/vets", r => r.User.Vets.Select(v =>
            {
                var c = r.Db.Clinics.First(x => x.Id == v.ClinicId);
                return new { id = v.Id, veterinarian = DoctorJson(c, c.Vets.FirstOrDefault(x => x.Id == v.DoctorId)), veterinarianClinic = ClinicJson(c, 0), isVetSource = !c.WrittenRxOnly };
            }));
            app.Api("POST", "/accountmanagement/users/self/vets", r =>
            {
                var u = r.User;
                var c = r.Db.Clinics.FirstOrDefault(x => x.Id.ToString() == r.Str("clinicId")) ?? throw Http.Bad("Clinic required", "Please choose a vet clinic.");
                var doctor = r.Str("doctorId");
                var vet = J.Blank(doctor) ? null : c.Vets.FirstOrDefault(v => v.Id == doctor) ?? throw Http.Bad("Unknown vet", "This vet does not work at the clinic chosen.");
                if (vet == null && c.VetRequired) throw Http.Bad("Vet required", "Please choose your vet at this clinic.");
                if (!u.Vets.Any(v => v.ClinicId == c.Id && v.DoctorId == vet?.Id))
                    u.Vets.Add(new VetLink { Id = "UV-" + r.Db.NewId(), ClinicId = c.Id, DoctorId = vet?.Id });
                return DoctorJson(c, vet);
            });
            app.Api("DELETE", "/accountmanagement/users/self/vets/{id}", r =>
            {
                var link = r.User.Vets.FirstOrDefault(v => v.Id == r.R("id")) ?? throw Http.NotFound("The vet");
                r.User.Vets.Remove(link);
                return null;
            });
        }

        // A clinic saved without a vet still answers a vet: no name, the clinic's phone.
        static object DoctorJson(Clinic c, Vet v) => v == null ? new { id = (string)null, first_name = (string)null, last_name = (string)null, phone_number = c.Phone, fax_phone_number = (string)null } : VetJson(v);

        static object VetJson(Vet v) => new { id = v.Id, first_name = v.First, last_name = v.Last, phone_number = v.Phone, fax_phone_number = (string)null };

        static object ClinicJson(Clinic c, double distance) => new
        {
            id = c.Id, name = c.Name, email = c.Email, address = c.Street, phone_number = c.Phone, fax_phone_number = (string)null, city = c.City, zip_code = c.Zip,
            state = c.State, country = "US", human_country = "United States", info = c.WrittenRxOnly ? "Written prescriptions only" : null, distance = Math.Round(distance, 1),
            count_expert_golden_record = c.Vets.Count, written_rx_only = c.WrittenRxOnly, preferred_contact_method = "phone", vetsource_id = c.WrittenRxOnly ? null : "VS-" + c.Id
        };
    }
}
