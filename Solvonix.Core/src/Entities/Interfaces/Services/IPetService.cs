/*
 * Declares listing, adding, updating and deleting pets, marking a pet passed, and uploading a pet
 * image. Deletion takes only an id, while the other pet calls pass and return Pet objects.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IPetService
    {
        Task<List<Pet>> GetPetsAsync();

        Task<Pet> MarkPetPassedAsync(Pet pet);

        Task DeletePetAsync(string id);

        Task<Pet> AddPetAsync(Pet pet);

        Task<Pet> UpdatePetAsync(Pet pet);

        /// <summary>
        /// The image arrives as bytes named jpegEncodedImageBytes together with the pet id, and the
        /// call returns a PetImage.
        /// </summary>
        Task<PetImage> PutPetImageAsync(string petId, byte[] jpegEncodedImageBytes);
    }
}
