/*
 * Encrypts and decrypts strings and files with a hybrid scheme. Each call makes a fresh Rijndael
 * key and IV (256-bit key, 256-bit block, CBC) and encrypts that key with the RSA key held in a
 * named key container. Both go into one envelope: a 4-byte length of the encrypted key, a 4-byte
 * IV length, the encrypted key, the IV and then the ciphertext. Every decrypt method parses that
 * same header before running the Rijndael decryptor. RsaProvider and CspParameters are shared
 * state: the constructor or an import must set them first, and an import replaces the key used by
 * every later call. String variants map each character to one byte and back, while file variants
 * carry raw bytes.
 */
namespace EvtaNex.Authentication
{
    using System;
    using System.Linq;
    using System.Security;
    using System.Security.Cryptography;
    using System.Text;
    using System.IO;

    public class CryptoRSA
    {
        /// <summary>
        /// Container settings that the import methods reuse or replace. ImportPublicKey changes the
        /// container name on this instance in place, while ImportPrivateKey builds a new instance
        /// named after KeyName.
        /// </summary>
        public CspParameters CspParameters { get; set; }
        /// <summary>
        /// The RSA key used to wrap and unwrap the per-call Rijndael key. Each import assigns a new
        /// provider object here, so references taken before an import still point at the old key.
        /// </summary>
        public RSACryptoServiceProvider RsaProvider { get; set; }
        /// <summary>
        /// Set only by the constructor. ImportPublicKey takes its own container name and leaves
        /// this unchanged, so ImportPrivateKey always writes into this container.
        /// </summary>
        public string KeyName { get; set; }

        /// <summary>
        /// Opening a provider on a named container loads the key pair already stored there or
        /// generates a new pair under that name. PersistKeyInCsp keeps it after this object is
        /// gone, so two instances built with the same name share one key. A null or empty name
        /// throws ArgumentNullException, and the catch rethrows it unchanged.
        /// </summary>
        public CryptoRSA(string keyName = "Key001")
        {
            try
            {
                if (string.IsNullOrEmpty(keyName))
                {
                    throw new ArgumentNullException("keyName");
                }
                this.KeyName = keyName;
                CspParameters = new CspParameters();
                CspParameters.KeyContainerName = this.KeyName;
                RsaProvider = new RSACryptoServiceProvider(CspParameters);
                RsaProvider.PersistKeyInCsp = true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns XML with only the modulus and exponent, which another instance can pass to
        /// ImportPublicKey to encrypt for this key.
        /// </summary>
        public string GetPublicKey()
        {
            try
            {
                return RsaProvider.ToXmlString(false);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Includes the private parameters in the XML. The provider throws CryptographicException
        /// if it holds only a public key, as after a public-only ImportPublicKey.
        /// </summary>
        public string GetPrivateKey()
        {
            try
            {
                return RsaProvider.ToXmlString(true);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reopens the provider on the container named by keyName, loads the XML into it and
        /// persists it there, so the import overwrites whatever key that container held. The return
        /// text reports whether the XML carried private parameters, for example "Key: Key001 -
        /// Public only" for output of GetPublicKey. After a public-only import, encryption still
        /// works but the decrypt methods cannot unwrap session keys.
        /// </summary>
        public string ImportPublicKey(string publicKey, string keyName = "Key001")
        {
            try
            {
                if (string.IsNullOrEmpty(keyName))
                {
                    throw new ArgumentNullException("keyName");
                }
                // Mutates the shared CspParameters, so any later provider built from this instance
                // also opens this container.
                CspParameters.KeyContainerName = keyName;
                RsaProvider = new RSACryptoServiceProvider(CspParameters);
                RsaProvider.FromXmlString(publicKey);
                RsaProvider.PersistKeyInCsp = true;
                if (RsaProvider.PublicOnly)
                {
                    return "Key: " + CspParameters.KeyContainerName + " - Public only";
                }
                else
                {
                    return "Key: " + CspParameters.KeyContainerName + " - Full Key Pair";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Works like ImportPublicKey but always targets the container named by KeyName and rejects
        /// empty XML. It builds a fresh CspParameters so that a container name left by
        /// ImportPublicKey is not reused. XML from GetPrivateKey yields "Key: &lt;KeyName&gt; -
        /// Full Key Pair", which allows both encryption and decryption.
        /// </summary>
        public string ImportPrivateKey(string privateKey)
        {
            try
            {
                if (string.IsNullOrEmpty(privateKey))
                {
                    throw new ArgumentNullException("privateKey");
                }
                CspParameters = new CspParameters();
                CspParameters.KeyContainerName = this.KeyName;
                RsaProvider = new RSACryptoServiceProvider(CspParameters);
                RsaProvider.FromXmlString(privateKey);
                RsaProvider.PersistKeyInCsp = true;
                if (RsaProvider.PublicOnly)
                {
                    return "Key: " + CspParameters.KeyContainerName + " - Public only";
                }
                else
                {
                    return "Key: " + CspParameters.KeyContainerName + " - Full Key Pair";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Encrypts a string into the envelope and returns it as a string in which each char holds
        /// one byte (0 to 255), the form Decrypt expects. Each call uses a new random Rijndael key
        /// and IV, so encrypting the same text twice gives different results.
        /// </summary>
        public string Encrypt(string value)
        {
            try
            {
                // KeySize 256 gives a 32-byte session key and BlockSize 256 a 32-byte IV. The
                // decrypt methods build the same configuration and read the IV length back from
                // the header.
                RijndaelManaged Key = new RijndaelManaged { KeySize = 256, BlockSize = 256, Mode = CipherMode.CBC };
                ICryptoTransform encryptor = Key.CreateEncryptor();
                // Wraps the session key with RSA using PKCS#1 v1.5 padding (false means no OAEP),
                // which needs only the public key. The result is as long as the RSA modulus, for
                // example 256 bytes for a 2048-bit key, and the decrypt methods must pass the same
                // flag.
                byte[] keysEncrypted = RsaProvider.Encrypt(Key.Key, false);
                byte[] LenK = new byte[4];
                byte[] LenIV = new byte[4];
                int lKey = keysEncrypted.Length;
                // BitConverter writes the length in the machine's byte order, the same order
                // BitConverter.ToInt32 uses when reading it back.
                LenK = BitConverter.GetBytes(lKey);
                int lIV = Key.IV.Length;
                LenIV = BitConverter.GetBytes(lIV);
                using (var msOutput = new MemoryStream())
                {
                    // Header order matters: the decrypt methods read the key length at offset 0,
                    // the IV length at offset 4, the key from offset 8 and the IV right after it.
                    // With a 256-byte wrapped key and a 32-byte IV, the ciphertext starts at 8 +
                    // 256 + 32 = 296.
                    msOutput.Write(LenK, 0, 4);
                    msOutput.Write(LenIV, 0, 4);
                    msOutput.Write(keysEncrypted, 0, lKey);
                    msOutput.Write(Key.IV, 0, lIV);
                    // The CryptoStream appends ciphertext to the same memory stream after the
                    // header, so the header itself is not encrypted.
                    using (CryptoStream cs = new CryptoStream(msOutput, encryptor, CryptoStreamMode.Write))
                    {
                        int numBytesRead = 0;
                        int numBytesTotal = 0;
                        int numBytesToRead = Key.BlockSize / 8;
                        byte[] bytearrayinput = new byte[numBytesToRead];
                        int x = 0;
                        using (MemoryStream msInput = new MemoryStream())
                        {
                            msInput.Seek(0, SeekOrigin.Begin);
                            // Casting each char to byte keeps only its low 8 bits, so only
                            // characters up to U+00FF come back unchanged from Decrypt.
                            byte[] tempValue = value.ToCharArray().Select(r => (byte)r).ToArray();
                            msInput.Write(tempValue, 0, tempValue.Length);
                            msInput.Position = 0;
                            // Feeds the plaintext one 32-byte block at a time. The last pass reads
                            // 0 bytes, writes nothing and ends the loop, so an empty string still
                            // yields one padded block.
                            do
                            {
                                numBytesRead = msInput.Read(bytearrayinput, 0, numBytesToRead);
                                var tempString = new string(bytearrayinput.Take(numBytesRead).Select(r => (char)r).ToArray());
                                numBytesTotal += numBytesRead;
                                cs.Write(bytearrayinput, 0, numBytesRead);

                                x += numBytesToRead;
                            }
                            while (numBytesRead > 0);
                        }
                        // Pads and writes the last block; without this the final partial block
                        // would be missing from msOutput when it is copied below.
                        cs.FlushFinalBlock();

                        // Rewinds to copy out header and ciphertext together. Each byte becomes a
                        // char from 0 to 255, so Decrypt can cast them back without loss.
                        msOutput.Position = 0;
                        var outBytes = new byte[msOutput.Length];
                        msOutput.Read(outBytes, 0, (int)msOutput.Length);
                        string sOutput = new string(outBytes.Select(r => (char)r).ToArray());
                        byte[] tempOut = sOutput.ToCharArray().Select(r => (byte)r).ToArray();
                        return sOutput;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Builds the same envelope as Encrypt but writes it to a file next to fileName with the
        /// extension replaced by .enc, then returns that path. For example, C:\data\note.txt
        /// becomes C:\data\note.enc, overwriting any existing file. Only value is encrypted, not
        /// the content of fileName, and an empty value or fileName throws ArgumentNullException.
        /// DecryptFileToString reads the result back.
        /// </summary>
        public string EncryptTofile(string value, string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }
                if (string.IsNullOrEmpty(fileName))
                {
                    throw new ArgumentNullException("fileName");
                }
                RijndaelManaged Key = new RijndaelManaged { KeySize = 256, BlockSize = 256, Mode = CipherMode.CBC };
                ICryptoTransform encryptor = Key.CreateEncryptor();
                byte[] keysEncrypted = RsaProvider.Encrypt(Key.Key, false);
                byte[] LenK = new byte[4];
                byte[] LenIV = new byte[4];
                int lKey = keysEncrypted.Length;
                LenK = BitConverter.GetBytes(lKey);
                int lIV = Key.IV.Length;
                LenIV = BitConverter.GetBytes(lIV);

                string outFile = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + @".enc");
                // FileMode.Create truncates an existing file, and FileShare.Read lets other
                // readers open it while it is being written.
                using (FileStream outFs = new FileStream(outFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                {
                    outFs.Write(LenK, 0, 4);
                    outFs.Write(LenIV, 0, 4);
                    outFs.Write(keysEncrypted, 0, lKey);
                    outFs.Write(Key.IV, 0, lIV);
                    using (CryptoStream cs = new CryptoStream(outFs, encryptor, CryptoStreamMode.Write))
                    {
                        int numBytesRead = 0;
                        int numBytesTotal = 0;
                        int numBytesToRead = Key.BlockSize / 8;
                        byte[] bytearrayinput = new byte[numBytesToRead];
                        int x = 0;
                        using (MemoryStream msInput = new MemoryStream())
                        {
                            msInput.Seek(0, SeekOrigin.Begin);
                            byte[] tempValue = value.ToCharArray().Select(r => (byte)r).ToArray();
                            msInput.Write(tempValue, 0, tempValue.Length);
                            msInput.Position = 0;
                            do
                            {
                                numBytesRead = msInput.Read(bytearrayinput, 0, numBytesToRead);
                                var tempString = new string(bytearrayinput.Take(numBytesRead).Select(r => (char)r).ToArray());
                                numBytesTotal += numBytesRead;
                                cs.Write(bytearrayinput, 0, numBytesRead);
                                x += numBytesToRead;
                            }
                            while (numBytesRead > 0);
                        }
                        // Writes the padded last block before the using blocks close the file.
                        cs.FlushFinalBlock();
                        return outFile;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reverses Encrypt. It turns each char back into a byte, reads the two lengths from the
        /// header, unwraps the session key with the RSA private key and decrypts the rest.
        /// RsaProvider must hold the private key of the pair that encrypted the text, or RSA
        /// Decrypt throws CryptographicException. A wrong key or damaged text can also make the
        /// final padding check throw.
        /// </summary>
        public string Decrypt(string value)
        {
            try
            {
                RijndaelManaged Key = new RijndaelManaged { KeySize = 256, BlockSize = 256, Mode = CipherMode.CBC };
                byte[] LenK = new byte[4];
                byte[] LenIV = new byte[4];
                using (MemoryStream msInput = new MemoryStream())
                {
                    byte[] tempValue = value.ToCharArray().Select(r => (byte)r).ToArray();
                    msInput.Seek(0, SeekOrigin.Begin);
                    msInput.Write(tempValue, 0, tempValue.Length);
                    msInput.Seek(0, SeekOrigin.Begin);
                    msInput.Seek(0, SeekOrigin.Begin);
                    msInput.Read(LenK, 0, 3);
                    msInput.Seek(4, SeekOrigin.Begin);
                    msInput.Read(LenIV, 0, 3);
                    // Turns the header bytes into lengths. With the example header these give 256
                    // and 32, so startC is 296, the wrapped key sits at offsets 8 to 263 and the
                    // IV at 264 to 295.
                    int lengthK = BitConverter.ToInt32(LenK, 0);
                    int lengthIV = BitConverter.ToInt32(LenIV, 0);
                    int startC = lengthK + lengthIV + 8;
                    int lenC = (int)msInput.Length - startC;
                    byte[] KeyEncrypted = new byte[lengthK];
                    byte[] IV = new byte[lengthIV];
                    msInput.Seek(8, SeekOrigin.Begin);
                    msInput.Read(KeyEncrypted, 0, lengthK);
                    msInput.Seek(8 + lengthK, SeekOrigin.Begin);
                    msInput.Read(IV, 0, lengthIV);
                    byte[] KeyDecrypted = RsaProvider.Decrypt(KeyEncrypted, false);
                    // The IV read from the header must match the 256-bit block size set above, the
                    // same setting Encrypt used.
                    ICryptoTransform decryptor = Key.CreateDecryptor(KeyDecrypted, IV);
                    using (MemoryStream msEnc = new MemoryStream())
                    {
                        int numBytesRead = 0;
                        int numBytesTotal = 0;
                        int numBytesToRead = Key.BlockSize / 8;
                        byte[] bytearrayinput = new byte[numBytesToRead];
                        // Skips the header so only ciphertext reaches the decryptor.
                        msInput.Seek(startC, SeekOrigin.Begin);
                        using (CryptoStream cs = new CryptoStream(msEnc, decryptor, CryptoStreamMode.Write))
                        {
                            // Streams ciphertext block by block; the plaintext collects in msEnc
                            // because the CryptoStream writes into it.
                            do
                            {
                                numBytesRead = msInput.Read(bytearrayinput, 0, numBytesToRead);
                                numBytesTotal += numBytesRead;

                                cs.Write(bytearrayinput, 0, numBytesRead);
                                var tempString = new string(bytearrayinput.Take(numBytesRead).Select(r => (char)r).ToArray());
                            }
                            while (numBytesRead > 0);
                            // Removes padding and writes the last plaintext block; reading msEnc
                            // before this would miss that block.
                            cs.FlushFinalBlock();

                            byte[] outBytes = new byte[msEnc.Length];
                            msEnc.Seek(0, SeekOrigin.Begin);
                            msEnc.Read(outBytes, 0, (int)msEnc.Length);


                            // Each byte becomes a char from 0 to 255, the inverse of the
                            // char-to-byte cast in Encrypt.
                            string output = new string(outBytes.Select(r => (char)r).ToArray());
                            cs.Close();

                            return output;

                        }

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads an envelope from a file, such as one written by EncryptTofile, and returns the
        /// plaintext as a string of chars from 0 to 255. It uses the same header parsing and key
        /// unwrap as Decrypt. An empty path throws ArgumentNullException, and a missing file throws
        /// from the FileStream constructor.
        /// </summary>
        public string DecryptFileToString(string inFile)
        {
            try
            {
                if (string.IsNullOrEmpty(inFile))
                {
                    throw new ArgumentNullException("inFile");
                }
                string outString = string.Empty;
                RijndaelManaged Key = new RijndaelManaged { KeySize = 256, BlockSize = 256, Mode = CipherMode.CBC };
                byte[] LenK = new byte[4];
                byte[] LenIV = new byte[4];
                string outFile = Path.Combine(Path.GetDirectoryName(inFile), Path.GetFileNameWithoutExtension(inFile) + @".txt");
                using (FileStream fsIn = new FileStream(inFile, FileMode.Open))
                {
                    fsIn.Seek(0, SeekOrigin.Begin);
                    fsIn.Seek(0, SeekOrigin.Begin);
                    fsIn.Read(LenK, 0, 3);
                    fsIn.Seek(4, SeekOrigin.Begin);
                    fsIn.Read(LenIV, 0, 3);
                    int lenK = BitConverter.ToInt32(LenK, 0);
                    int lenIV = BitConverter.ToInt32(LenIV, 0);
                    // Ciphertext offset: the 8 header bytes plus the wrapped key and the IV.
                    int startC = lenK + lenIV + 8;
                    int lenC = (int)fsIn.Length - startC;
                    byte[] KeyEncrypted = new byte[lenK];
                    byte[] IV = new byte[lenIV];
                    fsIn.Seek(8, SeekOrigin.Begin);
                    fsIn.Read(KeyEncrypted, 0, lenK);
                    fsIn.Seek(8 + lenK, SeekOrigin.Begin);
                    fsIn.Read(IV, 0, lenIV);
                    byte[] KeyDecrypted = RsaProvider.Decrypt(KeyEncrypted, false);
                    ICryptoTransform decryptor = Key.CreateDecryptor(KeyDecrypted, IV);
                    using (MemoryStream msInput = new MemoryStream())
                    {
                        int numBytesRead = 0;
                        int numBytesTotal = 0;
                        int numBytesToRead = Key.BlockSize / 8;
                        byte[] bytearrayinput = new byte[numBytesToRead];
                        // Moves past the header so only ciphertext is fed to the decryptor.
                        fsIn.Seek(startC, SeekOrigin.Begin);
                        using (CryptoStream cs = new CryptoStream(msInput, decryptor, CryptoStreamMode.Write))
                        {
                            do
                            {
                                numBytesRead = fsIn.Read(bytearrayinput, 0, numBytesToRead);
                                numBytesTotal += numBytesRead;
                                cs.Write(bytearrayinput, 0, numBytesRead);
                            }
                            while (numBytesRead > 0);
                            // Flushes the final block so msInput holds the whole plaintext before
                            // it is copied out.
                            cs.FlushFinalBlock();

                            byte[] outBytes = new byte[msInput.Length];
                            msInput.Seek(0, SeekOrigin.Begin);
                            msInput.Read(outBytes, 0, (int)msInput.Length);

                            outString = new string(outBytes.Select(r => (char)r).ToArray());

                            cs.Close();
                        }
                        msInput.Close();
                    }
                    fsIn.Close();
                    return outString;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Decrypts an envelope file, such as one from EncryptFile, into a file beside it with
        /// extension .txt and returns that path. For example, C:\data\note.enc gives
        /// C:\data\note.txt, and FileMode.Create overwrites any existing file. Bytes are written
        /// exactly as decrypted with no char mapping, so binary content comes back unchanged.
        /// </summary>
        public string DecryptFile(string inFile)
        {
            RijndaelManaged Key = new RijndaelManaged();
            Key.KeySize = 256;
            Key.BlockSize = 256;
            Key.Mode = CipherMode.CBC;
            byte[] LenK = new byte[4];
            byte[] LenIV = new byte[4];
            string outFile = Path.Combine(Path.GetDirectoryName(inFile), Path.GetFileNameWithoutExtension(inFile) + @".txt");
            using (FileStream fsIn = new FileStream(inFile, FileMode.Open))
            {
                fsIn.Seek(0, SeekOrigin.Begin);
                fsIn.Seek(0, SeekOrigin.Begin);
                fsIn.Read(LenK, 0, 3);
                fsIn.Seek(4, SeekOrigin.Begin);
                fsIn.Read(LenIV, 0, 3);
                int lenK = BitConverter.ToInt32(LenK, 0);
                int lenIV = BitConverter.ToInt32(LenIV, 0);
                int startC = lenK + lenIV + 8;
                int lenC = (int)fsIn.Length - startC;
                byte[] KeyEncrypted = new byte[lenK];
                byte[] IV = new byte[lenIV];
                fsIn.Seek(8, SeekOrigin.Begin);
                fsIn.Read(KeyEncrypted, 0, lenK);
                fsIn.Seek(8 + lenK, SeekOrigin.Begin);
                fsIn.Read(IV, 0, lenIV);
                // Needs the private key. With a public-only provider this throws
                // CryptographicException before the output file is created.
                byte[] KeyDecrypted = RsaProvider.Decrypt(KeyEncrypted, false);
                ICryptoTransform decryptor = Key.CreateDecryptor(KeyDecrypted, IV);
                using (FileStream outFs = new FileStream(outFile, FileMode.Create))
                {
                    int numBytesRead = 0;
                    int numBytesTotal = 0;
                    int numBytesToRead = Key.BlockSize / 8;
                    byte[] bytearrayinput = new byte[numBytesToRead];
                    // Positions fsIn at the ciphertext, past the 8-byte header, the wrapped key
                    // and the IV.
                    fsIn.Seek(startC, SeekOrigin.Begin);
                    using (CryptoStream cs = new CryptoStream(outFs, decryptor, CryptoStreamMode.Write))
                    {
                        do
                        {
                            numBytesRead = fsIn.Read(bytearrayinput, 0, numBytesToRead);
                            numBytesTotal += numBytesRead;
                            cs.Write(bytearrayinput, 0, numBytesRead);
                        }
                        while (numBytesRead > 0);
                        // Strips padding from the final block; a wrong key or damaged file can
                        // make this throw CryptographicException.
                        cs.FlushFinalBlock();
                        cs.Close();
                    }
                    outFs.Close();
                }
                fsIn.Close();
            }
            return outFile;
        }
        /// <summary>
        /// Encrypts the raw bytes of inFile into the envelope format, writes it beside the input
        /// with extension .enc and returns that path. For example, C:\data\note.txt gives
        /// C:\data\note.enc. The output is opened before the input, so a missing inFile throws
        /// after the .enc file has already been created or truncated.
        /// </summary>
        public string EncryptFile(string inFile)
        {
            RijndaelManaged Key = new RijndaelManaged { KeySize = 256, BlockSize = 256, Mode = CipherMode.CBC };
            ICryptoTransform encryptor = Key.CreateEncryptor();
            // Uses a fresh session key for each file, wrapped with the RSA key.
            byte[] keysEncrypted = RsaProvider.Encrypt(Key.Key, false);
            byte[] LenK = new byte[4];
            byte[] LenIV = new byte[4];
            int lKey = keysEncrypted.Length;
            LenK = BitConverter.GetBytes(lKey);
            int lIV = Key.IV.Length;
            LenIV = BitConverter.GetBytes(lIV);

            string tstr = inFile.LastIndexOf("\\").ToString();
            string outFile = Path.Combine(Path.GetDirectoryName(inFile), Path.GetFileNameWithoutExtension(inFile) + @".enc");
            using (FileStream outFs = new FileStream(outFile, FileMode.Create))
            {
                outFs.Write(LenK, 0, 4);
                outFs.Write(LenIV, 0, 4);
                outFs.Write(keysEncrypted, 0, lKey);
                outFs.Write(Key.IV, 0, lIV);
                using (CryptoStream cs = new CryptoStream(outFs, encryptor, CryptoStreamMode.Write))
                {
                    int numBytesRead = 0;
                    int numBytesTotal = 0;
                    int numBytesToRead = Key.BlockSize / 8;
                    byte[] bytearrayinput = new byte[numBytesToRead];
                    int x = 0;
                    using (FileStream inFs = new FileStream(inFile, FileMode.Open))
                    {
                        // Reads up to 32 bytes per pass; the loop ends on the first read that
                        // returns 0, after writing nothing.
                        do
                        {
                            numBytesRead = inFs.Read(bytearrayinput, 0, numBytesToRead);
                            numBytesTotal += numBytesRead;
                            cs.Write(bytearrayinput, 0, numBytesRead);
                            x += numBytesToRead;
                        }
                        while (numBytesRead > 0);
                        inFs.Close();
                    }
                    // Emits the padded final block, which DecryptFile strips again.
                    cs.FlushFinalBlock();
                    cs.Close();
                }
                outFs.Close();
            }
            return outFile;
        }
    }
}
