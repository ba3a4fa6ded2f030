/*
 * Raised by PassManClient for failed token requests, a token response without an access token, or
 * password-change HTTP errors.
 */
using System;

namespace PassMan.Client {
    public class PassManAuthException : Exception {

        public PassManAuthException() : base() {
        }

        public PassManAuthException(string message) : base(message) {
        }

        public PassManAuthException(string message, Exception inner) : base(message, inner) {
        }
    }
}
